/*
 * Models a missile that follows the hero while missileStatic is true and otherwise flies along the
 * road segments, destroying the first car its box touches. The constructor places it on a given
 * segment, lane and distance and rolls a color and a turn chance from elapsed play time. Each
 * AdjustPositions call either copies the hero's position and lanes or finds the segment under the
 * missile, steps it straight or around the curve's pivot, and tests a swept box against nearby
 * cars. Render draws the body, exhaust or explosion frames from that state and sets destroyed once
 * the missile is behind the hero or its explosion has played.
 */
using System;
using UnityEngine;

public class Missile : Car
{
	/// <summary>
	/// Turn step in degrees per AdjustPositions call on curved segments, positive around the
	/// right-hand pivot and negative around the left-hand one; zero on straight segments.
	/// </summary>
	public float angularVelocity;

	/// <summary>
	/// Distance moved per AdjustPositions call on straight segments, and arc length per call on
	/// curves, because it is divided by the pivot radius.
	/// </summary>
	public float speed;

	/// <summary>
	/// Random variant 0, 1 or 2, rolled in the constructor from elapsed time and location.
	/// </summary>
	public int color;

	/// <summary>
	/// While static, these three copy the hero's prevLane and lane counter so Render can keep
	/// drawing the sprite for the lane the hero is leaving.
	/// </summary>
	public int prevLane;

	public int laneChangeCounter;

	public int nextLane;

	public int nextLaneCounter;

	/// <summary>
	/// Heading in degrees. Straight segments reset it to the segment's overall angle; curves add
	/// angularVelocity after each step.
	/// </summary>
	public float currentRotatedAngle;

	public int increasedSpeedcounter;

	public float speedIncreasedValue;

	/// <summary>
	/// Static boxes shared by every missile and overwritten before each test: a holds the car, b
	/// the missile.
	/// </summary>
	public static AABB a = new AABB(1);

	public static AABB b = new AABB(1);

	/// <summary>
	/// Static, so each new missile resets it for all missiles.
	/// </summary>
	public static DateTime counterLastHorn;

	/// <summary>
	/// Filled only by startContact: y is 4 and x and z are small random values.
	/// </summary>
	public float[] velocity = new float[3];

	/// <summary>
	/// Marks the explosion state, which differs from the inherited destroyed flag that Render sets
	/// when the missile's life ends.
	/// </summary>
	public bool isDestroyed;

	public bool turnPossible;

	/// <summary>
	/// Divisor in changeLane: with 10, each call moves one tenth of a two-unit lane gap.
	/// </summary>
	public int counterToChangeLane;

	/// <summary>
	/// These three hold the same coordinates Render passes literally for the exhaust frames.
	/// </summary>
	public static float[] texCoords1 = new float[] { 0.5625f, 0.2890625f, 0.6953125f, 0.2890625f, 0.5625f, 1f, 0.6953125f, 1f };

	public static float[] texCoords2 = new float[] { 0.6953125f, 0.2890625f, 0.83203125f, 0.2890625f, 0.6953125f, 1f, 0.83203125f, 1f };

	public static float[] texCoords3 = new float[] { 0.83203125f, 0.2890625f, 1f, 0.2890625f, 0.83203125f, 1f, 1f, 1f };

	public static float[] texCoords = new float[] { 0f, 0f, 0f, 0f, 0.24609375f, 0.9375f, 0.24609375f, 0.9375f };

	/// <summary>
	/// These three hold the same coordinates Render passes literally for the explosion frames.
	/// </summary>
	public static float[] texCoords11 = new float[] { 0f, 0.234375f, 0.37890625f, 0.234375f, 0f, 1f, 0.37890625f, 1f };

	public static float[] texCoords12 = new float[] { 0.40234375f, 0.234375f, 0.74609375f, 0.234375f, 0.40234375f, 1f, 0.74609375f, 1f };

	public static float[] texCoords13 = new float[] { 0.76171875f, 0.234375f, 1f, 0.234375f, 0.76171875f, 1f, 1f, 1f };

	/// <summary>
	/// Starts true, so until it is cleared the missile only copies the hero's state and is never
	/// moved or tested for hits.
	/// </summary>
	public bool missileStatic;

	public bool missileCrashed;

	/// <summary>
	/// Animation frame counter, incremented once per Render call in the exhaust and explosion
	/// branches and reset to 0 on a hit.
	/// </summary>
	private int imageIndexCtr;

	private int indicatorLightCount;

	public Missile(int roadLane, int roadSegmentIndex, float distance) : base()
	{
		this.lane = roadLane;
		this.prevLane = this.lane;
		this.laneChangeCounter = 0;
		this.roadIndex = roadSegmentIndex;
		RoadSegment roadSegment = GameController.gameInstance.roadSegmentList[this.roadIndex];
		// Lanes are odd values from -3 to 3, and the lane value times the cross direction gives
		// the offset, so lane 3 lies 3 units right of the segment midpoint.
		if (roadSegment.angle == 0f)
		{
			// The midpoint of the segment's first two outer vertices serves as the road's centre
			// line.
			this.m_centre[2] = (float)((roadSegment.outerSquareVertices[0, 2] + roadSegment.outerSquareVertices[1, 2]) / 2.0);
			this.m_centre[0] = (float)((roadSegment.outerSquareVertices[0, 0] + roadSegment.outerSquareVertices[1, 0]) / 2.0);
			this.m_centre[0] += (float)(roadLane * Math.Cos(Common.DEGREES_TO_RADIANS(roadSegment.overallAngleAtTimeOfCreation)));
			this.m_centre[2] += (float)(roadLane * Math.Sin(Common.DEGREES_TO_RADIANS(roadSegment.overallAngleAtTimeOfCreation)));
			// Moving forward at heading h lowers z by d cos h and raises x by d sin h: at h = 0 a
			// distance of 10 lowers z by 10.
			this.m_centre[2] -= (float)(distance * Math.Cos(Common.DEGREES_TO_RADIANS(roadSegment.overallAngleAtTimeOfCreation)));
			this.m_centre[0] += (float)(distance * Math.Sin(Common.DEGREES_TO_RADIANS(roadSegment.overallAngleAtTimeOfCreation)));
			this.m_centre[1] = -3.5f;
			this.currentRotatedAngle = roadSegment.overallAngleAtTimeOfCreation;
		}
		else
		{
			// On a curve, distance is an angle in degrees swept around the pivot vertex rather
			// than a length.
			this.m_centre[1] = -4.5f;
			this.m_centre[2] = (float)((roadSegment.outerSquareVertices[0, 2] + roadSegment.outerSquareVertices[1, 2]) / 2.0);
			this.m_centre[0] = (float)((roadSegment.outerSquareVertices[0, 0] + roadSegment.outerSquareVertices[1, 0]) / 2.0);
			this.m_centre[0] += (float)(roadLane * Math.Cos(Common.DEGREES_TO_RADIANS(roadSegment.overallAngleAtTimeOfCreation)));
			this.m_centre[2] += (float)(roadLane * Math.Sin(Common.DEGREES_TO_RADIANS(roadSegment.overallAngleAtTimeOfCreation)));
			// Right-hand curves pivot on outer vertex 1 and left-hand ones on vertex 0, with the
			// same rotation formula applied to the lane-offset point.
			if (roadSegment.angle > 0f)
			{
				float pivotX = roadSegment.outerSquareVertices[1, 0];
				float pivotZ = roadSegment.outerSquareVertices[1, 2];
				float offsetX = this.m_centre[0] - pivotX;
				float offsetZ = this.m_centre[2] - pivotZ;
				this.m_centre[0] = (float)(pivotX + offsetX * Math.Cos(Common.DEGREES_TO_RADIANS(distance)) - offsetZ * Math.Sin(Common.DEGREES_TO_RADIANS(distance)));
				this.m_centre[2] = (float)(pivotZ + (offsetX * Math.Sin(Common.DEGREES_TO_RADIANS(distance)) + offsetZ * Math.Cos(Common.DEGREES_TO_RADIANS(distance))));
			}
			else if (roadSegment.angle < 0f)
			{
				float pivotX = roadSegment.outerSquareVertices[0, 0];
				float pivotZ = roadSegment.outerSquareVertices[0, 2];
				float offsetX = this.m_centre[0] - pivotX;
				float offsetZ = this.m_centre[2] - pivotZ;
				this.m_centre[0] = (float)(pivotX + offsetX * Math.Cos(Common.DEGREES_TO_RADIANS(distance)) - offsetZ * Math.Sin(Common.DEGREES_TO_RADIANS(distance)));
				this.m_centre[2] = (float)(pivotZ + (offsetX * Math.Sin(Common.DEGREES_TO_RADIANS(distance)) + offsetZ * Math.Cos(Common.DEGREES_TO_RADIANS(distance))));
			}
			// The heading follows the swept angle, so a 30 degree placement on a curve starting at
			// 90 gives 120.
			this.currentRotatedAngle = roadSegment.overallAngleAtTimeOfCreation + distance;
		}
		this.imageIndexCtr = 0;
		// Next(n) returns 0 to n-1, so color is always 0 in the first 30 seconds, 0 or 1 until 60,
		// then 0 to 2.
		this.color = Common.rand.Next(GameController.gameInstance.timeElapsed.TotalSeconds < 30.0 ? 1 : GameController.gameInstance.timeElapsed.TotalSeconds < 60.0 ? 2 : 3);
		// In the forest before 120 seconds a roll of 2 is rolled again over 0 to 2, making it less
		// likely.
		if (this.color == 2 && GameController.gameInstance.timeElapsed.TotalSeconds < 120.0 && GameController.locationIndex == Common.LOCATION_INDEX_FOREST)
		{
			this.color = Common.rand.Next(3);
		}
		// In the desert before 90 seconds any non-zero color is rolled again over 0 and 1, so 2
		// cannot occur there.
		if (this.color != 0 && GameController.gameInstance.timeElapsed.TotalSeconds < 90.0 && GameController.locationIndex == Common.LOCATION_INDEX_DESERT)
		{
			this.color = Common.rand.Next(2);
		}
		this.speed = 4.5f;
		this.Inlane = true;
		this.destroyed = false;
		this.isDestroyed = false;
		this.nextLane = 0;
		this.nextLaneCounter = 0;
		this.increasedSpeedcounter = 0;
		this.speedIncreasedValue = 0f;
		this.indicatorLightCount = 0;
		Missile.counterLastHorn = new DateTime(0L);
		this.velocity[0] = 0f;
		this.velocity[1] = 0f;
		this.velocity[2] = 0f;
		this.counterToChangeLane = 10;
		// Turn chance rises with time: never before 30 seconds, then 1 in 5, 1 in 4 before 90, 1
		// in 3 before 120, 1 in 2 before 180, and always after.
		this.turnPossible = ((GameController.gameInstance.timeElapsed.TotalSeconds < 30.0) ? false : ((GameController.gameInstance.timeElapsed.TotalSeconds < 60.0) ? (Common.rand.Next(5) == 0) : ((GameController.gameInstance.timeElapsed.TotalSeconds < 90.0) ? (Common.rand.Next(4) == 0) : ((GameController.gameInstance.timeElapsed.TotalSeconds < 120.0) ? (Common.rand.Next(3) == 0) : ((GameController.gameInstance.timeElapsed.TotalSeconds < 180.0) ? (Common.rand.Next(2) == 0) : true)))));
		this.missileStatic = true;
		this.missileCrashed = false;
	}

	public void Render()
	{
		// White, scaled by the global alpha so the missile fades with the rest of the scene.
		GameController.setColor(1f, 1f, 1f, 1f * GameController.gameInstance.globalAlpha);
		float texLeft = 0f;
		float texRight = 0f;
		float spriteAngle = 0f;
		// A static missile in mid lane change (laneChangeCounter above 0) is drawn for the
		// previous lane; a moving one always uses its current lane.
		int drawnLane = (!this.missileStatic) ? this.lane : ((this.laneChangeCounter <= 0) ? this.lane : this.prevLane);
		// Texture columns are pixels over a 256-wide atlas: lanes 1 and -1 use 0 to 63, lanes 3
		// and -3 use 64 to 143, and negative lanes flip the sprite 180 degrees. Any other lane
		// leaves both edges at 0, a zero-width strip.
		switch (drawnLane)
		{
		case 3:
			texLeft = 64f;
			texRight = 143f;
			break;
		case 1:
			texLeft = 0f;
			texRight = 63f;
			break;
		case -1:
			texLeft = 0f;
			texRight = 63f;
			spriteAngle = 180f;
			break;
		case -3:
			texLeft = 64f;
			texRight = 143f;
			spriteAngle = 180f;
			break;
		}
		GameController.setTexCoords(texLeft / 256f, 0f, texRight / 256f, 0f, texLeft / 256f, 0.9375f, texRight / 256f, 0.9375f);
		GameController.setTranslate(0f, 0f, 0f);
		// The sprite faces against the hero's heading, not the missile's own.
		GameController.rotation.eulerAngles = new Vector3(0f, -GameController.gameInstance.currentRotatedAngle + spriteAngle, 0f);
		GameController.setScale(1f, 1f, 1f);
		// The body is drawn while static even if isDestroyed is set, and never for a moving
		// missile that is exploding.
		if (this.missileStatic || !this.isDestroyed)
		{
			switch (drawnLane)
			{
			case 3:
				GameController.addTranslate(0f, 0.2f, 0f);
				break;
			case 1:
				GameController.addTranslate(-0.1f, 0.2f, 0f);
				break;
			case -1:
				GameController.addTranslate(-0.05f, 0.2f, 0f);
				break;
			case -3:
				GameController.addTranslate(0f, 0.2f, 0f);
				break;
			}
			// Inner-lane sprites use a narrower quad, 0.304 wide instead of 0.4, matching their
			// narrower texture column.
			if (drawnLane == -1 || drawnLane == 1)
			{
				GameController.setVerticess(-0.152f, -0.2f, 0f, 0.152f, -0.2f, 0f, -0.152f, 0.2f, 0f, 0.152f, 0.2f, 0f);
			}
			else
			{
				GameController.setVerticess(-0.2f, -0.2f, 0f, 0.2f, -0.2f, 0f, -0.2f, 0.2f, 0f, 0.2f, 0.2f, 0f);
			}
			// The accumulated translate offset is mixed with the cached cosine and sine before
			// being added to the centre, so sprite offsets follow the view angle.
			float x = GameController.translateVector.x * GameController.CosOfRotatedAngle + GameController.translateVector.z * GameController.SineOfRotatedAngle;
			float z = GameController.translateVector.z * GameController.CosOfRotatedAngle + GameController.translateVector.x * GameController.SineOfRotatedAngle;
			Matrix4x4 mat = Matrix4x4.TRS(new Vector3(this.m_centre[0] + x, this.m_centre[1] + GameController.translateVector.y, this.m_centre[2] + z), GameController.rotation, GameController.scaleVector);
			GL.MultMatrix(mat);
			GL.Begin(GL.TRIANGLE_STRIP);
			GL.Color(GameController.renderColorObject);
			GameController.globalGLDraw();
			GL.End();
		}
		if (!this.isDestroyed && !this.missileStatic)
		{
			GameController.addTranslate(0f, -0.2f, 0f);
			// Three exhaust frames, each held for two calls: counter values 0 and 1 show the
			// first, 2 and 3 the second, 4 and 5 the third.
			switch (this.imageIndexCtr++ % 6)
			{
			case 0:
			case 1:
				GameController.setTexCoords(0.5625f, 0.2890625f, 0.6953125f, 0.2890625f, 0.5625f, 1f, 0.6953125f, 1f);
				break;
			case 2:
			case 3:
				GameController.setTexCoords(0.6953125f, 0.2890625f, 0.83203125f, 0.2890625f, 0.6953125f, 1f, 0.83203125f, 1f);
				break;
			default:
				GameController.setTexCoords(0.83203125f, 0.2890625f, 1f, 0.2890625f, 0.83203125f, 1f, 1f, 1f);
				break;
			}
			GameController.setVerticess(-0.2f, -0.2f, 0f, 0.2f, -0.2f, 0f, -0.2f, 0.2f, 0f, 0.2f, 0.2f, 0f);
			float x2 = GameController.translateVector.x * GameController.CosOfRotatedAngle + GameController.translateVector.z * GameController.SineOfRotatedAngle;
			float z2 = GameController.translateVector.z * GameController.CosOfRotatedAngle + GameController.translateVector.x * GameController.SineOfRotatedAngle;
			Matrix4x4 mat2 = Matrix4x4.TRS(new Vector3(this.m_centre[0] + x2, this.m_centre[1] + GameController.translateVector.y, this.m_centre[2] + z2), GameController.rotation, GameController.scaleVector);
			GL.MultMatrix(mat2);
			GL.Begin(GL.TRIANGLE_STRIP);
			GL.Color(GameController.renderColorObject);
			GameController.globalGLDraw();
			GL.End();
		}
		else if (!this.missileStatic)
		{
			// Explosion pass: a 5.2 by 4.8 quad with its own material, cycling three frames in the
			// same two-calls-each pattern.
			RenderingEngine.rdrEngine.setMaterialPass(25);
			GameController.setVerticess(-2.6f, -2.4f, 0f, 2.6f, -2.4f, 0f, -2.6f, 2.4f, 0f, 2.6f, 2.4f, 0f);
			switch (this.imageIndexCtr++ % 6)
			{
			case 0:
			case 1:
				GameController.setTexCoords(0f, 0.234375f, 0.37890625f, 0.234375f, 0f, 1f, 0.37890625f, 1f);
				break;
			case 2:
			case 3:
				GameController.setTexCoords(0.40234375f, 0.234375f, 0.74609375f, 0.234375f, 0.40234375f, 1f, 0.74609375f, 1f);
				break;
			default:
				GameController.setTexCoords(0.76171875f, 0.234375f, 1f, 0.234375f, 0.76171875f, 1f, 1f, 1f);
				break;
			}
			float x3 = GameController.translateVector.x * GameController.CosOfRotatedAngle + GameController.translateVector.z * GameController.SineOfRotatedAngle;
			float z3 = GameController.translateVector.z * GameController.CosOfRotatedAngle + GameController.translateVector.x * GameController.SineOfRotatedAngle;
			Matrix4x4 mat3 = Matrix4x4.TRS(new Vector3(this.m_centre[0] + x3, this.m_centre[1] + GameController.translateVector.y, this.m_centre[2] + z3), GameController.rotation, GameController.scaleVector);
			GL.MultMatrix(mat3);
			GL.Begin(GL.TRIANGLE_STRIP);
			GL.Color(GameController.renderColorObject);
			GameController.globalGLDraw();
			GL.End();
		}
		// A moving missile is ended once its segment index is below the hero's. An exploding one
		// is ended after the counter passes 5: reset to 0 on a hit, it reaches 6 after six Render
		// calls.
		if ((this.roadIndex < GameController.gameInstance.roadIndexOfHero && !this.missileStatic) || (this.isDestroyed && this.imageIndexCtr > 5))
		{
			this.destroyed = true;
		}
	}

	public void AdjustPositions()
	{
		// While static, the missile sits 0.5 above the hero and copies its heading, segment and
		// lane state each call.
		if (this.missileStatic)
		{
			this.m_centre[0] = GameController.gameInstance.m_hero.m_centre[0];
			this.m_centre[1] = GameController.gameInstance.m_hero.m_centre[1] + 0.5f;
			this.m_centre[2] = GameController.gameInstance.m_hero.m_centre[2];
			this.currentRotatedAngle = GameController.gameInstance.currentRotatedAngle;
			this.roadIndex = GameController.gameInstance.roadIndexOfHero;
			this.lane = GameController.gameInstance.m_hero.lane;
			this.prevLane = GameController.gameInstance.m_hero.prevLane;
			this.laneChangeCounter = GameController.gameInstance.m_hero.laneChangeLane;
		}
		else if (!this.isDestroyed)
		{
			// Linear search for the first segment containing the centre. Only when the last index
			// fails is a second pass made with the point nudged by 0.1 in x and z.
			for (int i = 0; i < GameController.gameInstance.roadSegmentList.Count; i++)
			{
				if (GameController.gameInstance.checkPointLiesWithinRoadSegment(i, this.m_centre))
				{
					this.roadIndex = i;
					break;
				}
				if (i == GameController.gameInstance.roadSegmentList.Count - 1)
				{
					for (int j = 0; j < GameController.gameInstance.roadSegmentList.Count; j++)
					{
						float[] point = new float[3]
						{
							this.m_centre[0] + 0.1f,
							this.m_centre[1],
							this.m_centre[2] + 0.1f
						};
						if (GameController.gameInstance.checkPointLiesWithinRoadSegment(j, point))
						{
							this.roadIndex = j;
							break;
						}
						if (j == GameController.gameInstance.roadSegmentList.Count - 1)
						{
							// No segment holds either point: roadIndex becomes -1 and the missile
							// neither moves nor checks for hits this call.
							this.roadIndex = -1;
							return;
						}
					}
				}
			}
			RoadSegment roadSegment = GameController.gameInstance.roadSegmentList[this.roadIndex];
			if (roadSegment.angle > 0f)
			{
				// Angle equals arc over radius, and 57.29578 converts radians to degrees: speed
				// 4.5 at radius 9 gives 0.5 rad, about 28.6 degrees per call.
				this.angularVelocity = (float)(this.speed / Math.Sqrt(Math.Pow(this.m_centre[0] - roadSegment.outerSquareVertices[1, 0], 2.0) + Math.Pow(this.m_centre[2] - roadSegment.outerSquareVertices[1, 2], 2.0)));
				this.angularVelocity *= 57.29578f;
			}
			else if (roadSegment.angle < 0f)
			{
				this.angularVelocity = (float)(this.speed / Math.Sqrt(Math.Pow(this.m_centre[0] - roadSegment.outerSquareVertices[0, 0], 2.0) + Math.Pow(this.m_centre[2] - roadSegment.outerSquareVertices[0, 2], 2.0)));
				this.angularVelocity *= -57.29578f;
			}
			else
			{
				this.angularVelocity = 0f;
				this.currentRotatedAngle = roadSegment.overallAngleAtTimeOfCreation;
			}
			roadSegment = GameController.gameInstance.roadSegmentList[this.roadIndex];
			if (roadSegment.angle > 0f)
			{
				float pivotX = roadSegment.outerSquareVertices[1, 0];
				float pivotZ = roadSegment.outerSquareVertices[1, 2];
				float offsetX = this.m_centre[0] - pivotX;
				float offsetZ = this.m_centre[2] - pivotZ;
				this.m_centre[0] = (float)(pivotX + offsetX * Math.Cos(Common.DEGREES_TO_RADIANS(this.angularVelocity)) - offsetZ * Math.Sin(Common.DEGREES_TO_RADIANS(this.angularVelocity)));
				this.m_centre[2] = (float)(pivotZ + (offsetX * Math.Sin(Common.DEGREES_TO_RADIANS(this.angularVelocity)) + offsetZ * Math.Cos(Common.DEGREES_TO_RADIANS(this.angularVelocity))));
			}
			else if (roadSegment.angle < 0f)
			{
				float pivotX = roadSegment.outerSquareVertices[0, 0];
				float pivotZ = roadSegment.outerSquareVertices[0, 2];
				float offsetX = this.m_centre[0] - pivotX;
				float offsetZ = this.m_centre[2] - pivotZ;
				this.m_centre[0] = (float)(pivotX + offsetX * Math.Cos(Common.DEGREES_TO_RADIANS(this.angularVelocity)) - offsetZ * Math.Sin(Common.DEGREES_TO_RADIANS(this.angularVelocity)));
				this.m_centre[2] = (float)(pivotZ + (offsetX * Math.Sin(Common.DEGREES_TO_RADIANS(this.angularVelocity)) + offsetZ * Math.Cos(Common.DEGREES_TO_RADIANS(this.angularVelocity))));
			}
			else
			{
				// Straight segments move speed units along the segment's own angle, so lane
				// offsets carry over unchanged.
				this.m_centre[2] -= (float)(this.speed * Math.Cos(Common.DEGREES_TO_RADIANS(roadSegment.overallAngleAtTimeOfCreation)));
				this.m_centre[0] += (float)(this.speed * Math.Sin(Common.DEGREES_TO_RADIANS(roadSegment.overallAngleAtTimeOfCreation)));
			}
			// Half-extents of the swept box along x and z are the absolute sin and cos parts of
			// speed minus 1.5. At heading 0, sweepX is 0 and sweepZ 3, so with the 0.25 margin the
			// box spans 6.5 units along z against a 4.5 step.
			float sweepX = (float)((this.speed - 1.5) * Math.Sin(Common.DEGREES_TO_RADIANS(this.currentRotatedAngle)));
			if (sweepX < 0f)
			{
				sweepX *= -1f;
			}
			float sweepZ = (float)((this.speed - 1.5) * Math.Cos(Common.DEGREES_TO_RADIANS(this.currentRotatedAngle)));
			if (sweepZ < 0f)
			{
				sweepZ *= -1f;
			}
			for (int k = 0; k < GameController.gameInstance.otherCarList.Count; k++)
			{
				OtherCars otherCars = GameController.gameInstance.otherCarList[k];
				// Cars whose nextLaneCounter is 0 are skipped unless they share the missile's
				// lane; cars with a non-zero counter are always tested.
				if (otherCars.nextLaneCounter == 0 && lane != otherCars.lane)
				{
					continue;
				}
				// Car box half-extents are 0.55 by 0.35 by 0.5 around its centre.
				a.c[0] = otherCars.m_centre[0];
				a.c[1] = otherCars.m_centre[1];
				a.c[2] = otherCars.m_centre[2];
				a.r[0] = 0.55f;
				a.r[1] = 0.35f;
				a.r[2] = 0.5f;
				b.c[0] = this.m_centre[0];
				// The missile box is tested at height -4.5 regardless of its actual y.
				b.c[1] = -4.5f;
				b.c[2] = this.m_centre[2];
				b.r[0] = sweepX + 0.25f;
				b.r[1] = 0.25f;
				b.r[2] = sweepZ + 0.25f;
				if (GameController.gameInstance.testAABBAABB(Missile.a, Missile.b))
				{
					// A hit ends the car and starts the explosion; resetting the counter lets
					// Render play all six explosion calls before setting destroyed.
					otherCars.destroyed = true;
					this.isDestroyed = true;
					this.imageIndexCtr = 0;
					// Random pitch of 0.8 or 1.0, because Next(2) yields 0 or 1.
					AudioManager.instance.missile_explode.pitch = 0.8f + Common.rand.Next(2) / 5f;
					AudioManager.instance.missile_explode.volume = 1f;
					AudioManager.instance.missile_explode.Play();
					// Returning here skips the heading update and height clamp for the hit call.
					return;
				}
			}
			// On curves the heading turns by the same angle the position just rotated; straight
			// segments pin it back to the segment angle.
			this.currentRotatedAngle += this.angularVelocity;
			if (roadSegment.angle == 0f)
			{
				this.currentRotatedAngle = roadSegment.overallAngleAtTimeOfCreation;
			}
			// Keeps the missile from sinking below -4.5; a missile spawned at -3.5 on a straight
			// segment stays there.
			if (this.m_centre[1] < -4.5f)
			{
				this.m_centre[1] = -4.5f;
			}
		}
	}

	public void changeLane()
	{
		// Moves sideways by nextLane times 2 over counterToChangeLane: with nextLane 1 and a
		// divisor of 10, each call shifts 0.2 units, so ten calls cover the two-unit gap between
		// adjacent lanes.
		this.m_centre[2] += (float)(this.nextLane * 2.0 / this.counterToChangeLane * Math.Sin(Common.DEGREES_TO_RADIANS(this.currentRotatedAngle)));
		this.m_centre[0] += (float)(this.nextLane * 2.0 / this.counterToChangeLane * Math.Cos(Common.DEGREES_TO_RADIANS(this.currentRotatedAngle)));
	}

	public void startContact()
	{
		this.isDestroyed = true;
		// A random sign times Next(10)/10 gives x and z magnitudes from 0 to 0.18 in steps of
		// 0.02.
		this.velocity[0] = (float)(((Common.rand.Next(2) == 0) ? 0.2 : (-0.2)) * Common.rand.Next(10) / 10.0);
		this.velocity[1] = 4f;
		this.velocity[2] = (float)(((Common.rand.Next(2) == 0) ? 0.2 : (-0.2)) * Common.rand.Next(10) / 10.0);
	}

	public void endContact()
	{
	}

	public void destroyBody()
	{
	}
}
