/*
 * Places a flat quad object beside a road segment and draws it. The constructor turns a lane
 * offset and a distance into a world position using the owning segment's corners and starting
 * direction. It then picks a random colour and speed, and a size set by the current location and
 * the type. Render builds the quad from width and height, moves and turns it to match the segment,
 * and records the drawn type in prevType. changeLane nudges the position sideways by nextLane.
 */
using System;
using UnityEngine;
using Random = System.Random;

public class Pond : Car
{
	/// <summary>
	/// Shared by all instances; Render overwrites it with treeOrSignBoard, so it holds the type of
	/// the most recently drawn object.
	/// </summary>
	public static int prevType = -1;
	public float angularVelocity;
	public float speed;
	public int color;
	public int nextLane;
	public int nextLaneCounter;
	/// <summary>
	/// Set once by the constructor to the segment's starting direction plus distance; changeLane
	/// moves along this angle.
	/// </summary>
	public float currentRotatedAngle;
	public int increasedSpeedcounter;
	public float speedIncreasedValue;
	public RoadSegment rdSegment;
	/// <summary>
	/// Type passed to the constructor; together with the location it selects the size range, and 0
	/// takes the alternative sizes in desert and snow.
	/// </summary>
	public int treeOrSignBoard;
	public float height;
	public float width;
	public int ColorType;
	private int imageIndexCtr;


	public Pond(int roadLane, RoadSegment roadSegment, float distance, int type)
	{
		lane = roadLane;
		rdSegment = roadSegment;
		// Straight segment: start from the midpoint of the segment's first edge (vertices 0 and 1)
		// and shift sideways by lane along the cos/sin of the segment's starting direction. Then
		// move forward by distance along the perpendicular (x += sin, z -= cos).
		if (roadSegment.angle == 0)
		{
			m_centre[2] = (roadSegment.outerSquareVertices[0, 2] + roadSegment.outerSquareVertices[1, 2]) / 2;
			m_centre[0] = (roadSegment.outerSquareVertices[0, 0] + roadSegment.outerSquareVertices[1, 0]) / 2;
			m_centre[0] +=
							(float)
								(lane *
								 Math.Cos(Common.DEGREES_TO_RADIANS(roadSegment.overallAngleAtTimeOfCreation)));
			m_centre[2] +=
							(float)
								(lane *
								 Math.Sin(Common.DEGREES_TO_RADIANS(roadSegment.overallAngleAtTimeOfCreation)));
			m_centre[2] -=
							(float)
								(distance *
								 Math.Cos(Common.DEGREES_TO_RADIANS(roadSegment.overallAngleAtTimeOfCreation)));
			m_centre[0] +=
							(float)
								(distance *
								 Math.Sin(Common.DEGREES_TO_RADIANS(roadSegment.overallAngleAtTimeOfCreation)));
			m_centre[1] = -5;
		}
		else
		{
			// Curved segment: the same sideways offset is applied, but distance is used as an
			// angle in degrees that rotates the point about a corner of the turn.
			m_centre[1] = -5;
			m_centre[2] = (roadSegment.outerSquareVertices[0, 2] + roadSegment.outerSquareVertices[1, 2]) / 2;
			m_centre[0] = (roadSegment.outerSquareVertices[0, 0] + roadSegment.outerSquareVertices[1, 0]) / 2;
			m_centre[0] +=
							(float)
								(lane *
								 Math.Cos(Common.DEGREES_TO_RADIANS(roadSegment.overallAngleAtTimeOfCreation)));
			m_centre[2] +=
							(float)
								(lane *
								 Math.Sin(Common.DEGREES_TO_RADIANS(roadSegment.overallAngleAtTimeOfCreation)));

			var x = m_centre[0];
			var y = m_centre[2];

			// A positive turn pivots on vertex 1 and a negative one on vertex 0, the same corners
			// RoadSegment rotates its own edge around. Example: a point 10 units from the pivot
			// along x, rotated by 30 degrees, lands at (8.66, 5) relative to the pivot.
			if (roadSegment.angle > 0)
			{
				float originx = roadSegment.outerSquareVertices[1, 0];
				float originy = roadSegment.outerSquareVertices[1, 2];

				var tempx = x - originx;
				var tempy = y - originy;

				float rotated_x =
								(float)
									(originx + tempx * Math.Cos(Common.DEGREES_TO_RADIANS(distance)) -
									 tempy*
									 Math.Sin(Common.DEGREES_TO_RADIANS(distance)));
				float rotated_y =
								(float)
									(originy +
									 (tempx*
									  Math.Sin(Common.DEGREES_TO_RADIANS(distance)) +
									  tempy*
									  Math.Cos(Common.DEGREES_TO_RADIANS(distance))));
				m_centre[0] = rotated_x;
				m_centre[2] = rotated_y;
			}
			else if (roadSegment.angle < 0)
			{
				float originx = roadSegment.outerSquareVertices[0, 0];
				float originy = roadSegment.outerSquareVertices[0, 2];

				var tempx = x - originx;
				var tempy = y - originy;

				float rotated_x =
								(float)
									(originx + tempx*
									 Math.Cos(Common.DEGREES_TO_RADIANS(distance)) -
									 tempy*
									 Math.Sin(Common.DEGREES_TO_RADIANS(distance)));
				float rotated_y =
								(float)
									(originy +
									 (tempx*
									  Math.Sin(Common.DEGREES_TO_RADIANS(distance)) +
									  tempy*
									  Math.Cos(Common.DEGREES_TO_RADIANS(distance))));
				m_centre[0] = rotated_x;
				m_centre[2] = rotated_y;
			}
		}
		imageIndexCtr = 0;
		// Heading used by changeLane: the segment's starting direction plus distance.
		currentRotatedAngle = roadSegment.overallAngleAtTimeOfCreation + distance;
		color = Common.rand.Next(3);
		// Speed is one of 0.1, 0.2, 0.3, 0.4 or 0.5.
		speed = (Common.rand.Next(5) + 1)*0.1f;
		Inlane = true;
		destroyed = false;
		nextLane = 0;
		nextLaneCounter = 0;
		increasedSpeedcounter = 0;
		speedIncreasedValue = 0;
		treeOrSignBoard = type;
		if (GameController.locationIndex == Common.LOCATION_INDEX_FOREST)
		{
			// Integer division: Next(12)/4 is 0 to 2, so height is 27 to 29, and Next(4)/4 is 0,
			// so width is 27. Locations other than the three tested leave both at 0.
			height = (Common.rand.Next(12)/4) + 27;
			width = (Common.rand.Next(4)/4) + 27;
		}
		else if (GameController.locationIndex == Common.LOCATION_INDEX_DESERT)
		{
			if (treeOrSignBoard != 0)
			{
				// Height is 2 to 5 and width 1, since Next(4)/4 is 0. Type 0 below gets height 7
				// and width 2.5, because both of its divisions also yield 0.
				height = (Common.rand.Next(4)) + 2;
				width = (Common.rand.Next(4)/4) + 1;
			}
			else
			{
				height = (Common.rand.Next(12)/12) + 7;
				width = (Common.rand.Next(5)/5) + 2.5f;
			}
		}
		else if (GameController.locationIndex == Common.LOCATION_INDEX_SNOW)
		{
			if (treeOrSignBoard != 0)
			{
				// Height is 3 to 6 and width 1.5; type 0 below gets height 5 and width 1.5.
				height = (Common.rand.Next(4)) + 3;
				width = (Common.rand.Next(5)/5) + 1.5f;
			}
			else
			{
				height = (Common.rand.Next(12)/12) + 5;
				width = (Common.rand.Next(5)/5) + 1.5f;
			}
		}
		ColorType = Common.rand.Next(20);
	}

	public void Render()
	{
		// The quad lies flat in the x-z plane, 2 × width across and height deep, centred on the
		// origin before translation.
		GameController.setVerticess(-width, 0, height/2, width, 0, height/2, -width, 0, -height/2, width, 0,
			-height/2);
		GameController.setTranslate(m_centre[0], m_centre[1], m_centre[2]);
		// Turning by the negative starting direction lines the quad up with its segment. The scale
		// is whatever GameController.scaleVector already holds, because Render does not set it.
		GameController.rotation.eulerAngles = new Vector3(0, -rdSegment.overallAngleAtTimeOfCreation, 0);

		var matrix = Matrix4x4.TRS(GameController.translateVector, GameController.rotation, GameController.scaleVector);
		GL.MultMatrix(matrix);
		GL.Begin(GL.TRIANGLE_STRIP);
		GL.Color(GameController.renderColorObject);
		GameController.globalGLDraw();
		GL.End();
		prevType = treeOrSignBoard;
	}

	public void AdjustPositions()
	{
	}

	public void changeLane()
	{
		// Moves sideways along currentRotatedAngle. nextLane*2 is integer math before the division
		// by 60.0, so nextLane 1 moves 1/30 unit per call, and 30 calls move one unit.
		m_centre[2] += (float) (nextLane*2/60.0*Math.Sin(Common.DEGREES_TO_RADIANS(currentRotatedAngle)));
		m_centre[0] += (float) (nextLane*2/60.0*Math.Cos(Common.DEGREES_TO_RADIANS(currentRotatedAngle)));
	}

	public void startContact()
	{
	}

	public void endContact()
	{
	}

	public void destroyBody()
	{
	}
}
