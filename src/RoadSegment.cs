/*
 * Builds one piece of road, straight or turning, from a starting edge and the game's running road
 * direction, decorates straight pieces, and draws the piece. The constructor computes the four
 * corners in outerSquareVertices and records the direction it started with. It then advances
 * GameController's overallRoadDirectionAngle by its own angle, so the next piece continues in the
 * turned direction. Decorations and ponds receive this segment and read its corners and starting
 * direction. Render draws straight pieces as a rotated rectangle around m_center and turning
 * pieces as a wedge anchored at vertex 0.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Random = System.Random;

public class RoadSegment
{
	/// <summary>
	/// Forest tree alternation shared by all segments: treeCount counts trees placed since the last
	/// switch, and treeType is the type in use.
	/// </summary>
	public static int treeCount = 0;
	public static int treeType = 0;

	/// <summary>
	/// The first three pairs match Render's turning-piece coordinates; the last pair is Render's
	/// formula evaluated for an angle of 0.
	/// </summary>
	public static float[] texCoords =
	{
		0f, 0f,
		0.5f, 0,
		0, 0.5f,
		(float)(0.5 - (0.5 * Math.Cos(Common.DEGREES_TO_RADIANS(0)))), (float)((0.5 * Math.Sin(Common.DEGREES_TO_RADIANS(0)) > 0) ? -1*0.5 * Math.Sin(Common.DEGREES_TO_RADIANS(0)) : 0.5 * Math.Sin(Common.DEGREES_TO_RADIANS(0)))
	};

	/// <summary>
	/// The atlas region Render uses for straight pieces.
	/// </summary>
	public static float[] texCoords1 =
	{
		0f, 0.50390625f,
		0.5f, 0.50390625f,
		0, 0.99609375f,
		0.5f, 0.99609375f
	};

	/// <summary>
	/// Set at creation to the road length built so far plus the hero's initial z.
	/// </summary>
	public float distanceFromScreen;
	/// <summary>
	/// Half the length of a straight piece (50, for a 100-unit piece). Turning pieces set it to
	/// 9.305, so their far corner is advanced 18.61.
	/// </summary>
	public float lenght;
	/// <summary>
	/// Half-width; Render adds 2.1 on each side, for a drawn half-width of 6.1.
	/// </summary>
	public float breath;
	/// <summary>
	/// Only straight pieces fill in x and z; turning pieces leave it at zero, and Render uses it
	/// only for straight pieces.
	/// </summary>
	public float[] m_center = new float[3];
	/// <summary>
	/// Rows 0 and 1 are the start edge and rows 2 and 3 the far edge, with 2 continuing from 0 and
	/// 3 from 1. Column 0 is x and column 2 is z.
	/// </summary>
	public float[,] outerSquareVertices = new float[4, 3];
	public List<TreesAndSignBoards> treesAndSignBoardsList = new List<TreesAndSignBoards>();
	public List<Pond> pondList = new List<Pond>();
	public float OverallAngleAdjusted = 0;
	/// <summary>
	/// Turn of this piece in degrees: 0 means straight, and the sign picks the pivot corner.
	/// </summary>
	public float angle = 0;
    /// <summary>
    /// Road direction before this piece's turn; objects placed on the piece use it for their
    /// sideways and forward offsets.
    /// </summary>
    public float overallAngleAtTimeOfCreation;
    public bool destroyed;

	public RoadSegment(float[,] theCenter, float angleArg)
	{
		angle = angleArg;
        lenght = 50f;
	    breath = 4f;
		distanceFromScreen = GameController.gameInstance.roadDistanceConstructed + GameController.gameInstance.m_hero.initialZ;
		for (int i = 0; i < 3; i++)
		{
			outerSquareVertices[0, i] = theCenter[0, i];
			outerSquareVertices[1, i] = theCenter[1, i];
		}
		if (angle != 0)
		{
			// Positive turn: vertex 0 rotates about vertex 1 by angle to give vertex 3, so vertex
			// 1 is the pivot. Vertex 2 extends from vertex 0 along the current road direction.
			if (angle > 0)
			{
				float originx = outerSquareVertices[1, 0];
				float pointx = outerSquareVertices[0, 0];
				float originy = outerSquareVertices[1, 2];
				float pointy = outerSquareVertices[0, 2];

				var tempx = pointx - originx;
				var tempy = pointy - originy;

				float rotated_x =
								(float)
									(originx + tempx * Math.Cos(Common.DEGREES_TO_RADIANS(angle)) -
									 tempy *
									 Math.Sin(Common.DEGREES_TO_RADIANS(angle)));
				float rotated_y =
								(float)
									(originy +
									 (tempx *
									  Math.Sin(Common.DEGREES_TO_RADIANS(angle)) +
									  tempy *
									  Math.Cos(Common.DEGREES_TO_RADIANS(angle))));
				outerSquareVertices[3, 0] = rotated_x;
				outerSquareVertices[3, 2] = rotated_y;
				lenght = 9.305f;
				// Moving along 90 minus the direction angle adds 2·lenght·sin(direction) to x and
				// subtracts 2·lenght·cos(direction) from z. At direction 0 the corner moves 18.61
				// units toward negative z.
				outerSquareVertices[2, 0] = outerSquareVertices[0, 0] + lenght * 2 * (float)Math.Cos(Common.DEGREES_TO_RADIANS(90 - GameController.gameInstance.overallRoadDirectionAngle));
				outerSquareVertices[2, 2] = outerSquareVertices[0, 2] - lenght * 2 * (float)Math.Sin(Common.DEGREES_TO_RADIANS(90 - GameController.gameInstance.overallRoadDirectionAngle));
			}
			else
			{
				// Negative turn mirrors this: vertex 1 rotates about vertex 0 to give vertex 2,
				// and vertex 3 extends from vertex 1.
				float originx = outerSquareVertices[0, 0];
				float pointx = outerSquareVertices[1, 0];
				float originy = outerSquareVertices[0, 2];
				float pointy = outerSquareVertices[1, 2];

				var tempx = pointx - originx;
				var tempy = pointy - originy;

				float rotated_x =
								(float)
									(originx + tempx * Math.Cos(Common.DEGREES_TO_RADIANS(angle)) -
									 tempy *
									 Math.Sin(Common.DEGREES_TO_RADIANS(angle)));
				float rotated_y =
								(float)
									(originy +
									 (tempx *
									  Math.Sin(Common.DEGREES_TO_RADIANS(angle)) +
									  tempy *
									  Math.Cos(Common.DEGREES_TO_RADIANS(angle))));

				outerSquareVertices[2, 0] = rotated_x;
				outerSquareVertices[2, 2] = rotated_y;
				lenght = 9.305f;

				outerSquareVertices[3, 0] = outerSquareVertices[1, 0] + lenght * 2 * (float)Math.Cos(Common.DEGREES_TO_RADIANS(90 - GameController.gameInstance.overallRoadDirectionAngle));
				outerSquareVertices[3, 2] = outerSquareVertices[1, 2] - lenght * 2 * (float)Math.Sin(Common.DEGREES_TO_RADIANS(90 - GameController.gameInstance.overallRoadDirectionAngle));
			}
		}
		else
		{
			// Straight piece: both far corners are the start corners moved 100 units forward. At
			// direction 0, a corner at (x, z) = (0, 0) goes to (0, -100).
			outerSquareVertices[2, 0] = outerSquareVertices[0, 0] + lenght * 2 * (float)Math.Cos(Common.DEGREES_TO_RADIANS(90 - GameController.gameInstance.overallRoadDirectionAngle));
			outerSquareVertices[2, 2] = outerSquareVertices[0, 2] - lenght * 2 * (float)Math.Sin(Common.DEGREES_TO_RADIANS(90 - GameController.gameInstance.overallRoadDirectionAngle));
			outerSquareVertices[3, 0] = outerSquareVertices[1, 0] + lenght * 2 * (float)Math.Cos(Common.DEGREES_TO_RADIANS(90 - GameController.gameInstance.overallRoadDirectionAngle));
			outerSquareVertices[3, 2] = outerSquareVertices[1, 2] - lenght * 2 * (float)Math.Sin(Common.DEGREES_TO_RADIANS(90 - GameController.gameInstance.overallRoadDirectionAngle));
			// The centre is the midpoint of the diagonal from vertex 0 to vertex 3.
			m_center[0] = (outerSquareVertices[3, 0] + outerSquareVertices[0, 0]) / 2;
			m_center[2] = (outerSquareVertices[3, 2] + outerSquareVertices[0, 2]) / 2;
		}
	    destroyed = false;
        // The direction is recorded before it is advanced. Both happen before decorations are
        // created, because Pond reads overallAngleAtTimeOfCreation.
        overallAngleAtTimeOfCreation = GameController.gameInstance.overallRoadDirectionAngle;
		GameController.gameInstance.overallRoadDirectionAngle += angle;
		if (angle == 0)
		{
            // Nine times in ten a straight piece gets rows of roadside objects; otherwise only
            // forest pieces get a single pond.
            int rd = Common.rand.Next(10);
		    if (rd != 0)
		    {
                int mxCt = 0;
		        if (GameController.locationIndex == Common.LOCATION_INDEX_DESERT)
		        {
                    // The row cap falls with elapsed play time, though in the desert it returns to
                    // 4 between 90 and 120 seconds. Next(mxCt) then gives 0 to mxCt − 1 rows, for
                    // example 0 to 3 in the first 30 seconds.
                    mxCt = GameController.gameInstance.timeElapsed.TotalSeconds < 30 ? 4 : GameController.gameInstance.timeElapsed.TotalSeconds < 60 ? 3 : GameController.gameInstance.timeElapsed.TotalSeconds < 90 ? 2 : GameController.gameInstance.timeElapsed.TotalSeconds < 120 ? 4 : 2;
		        }
		        else
		        {
                    mxCt = GameController.gameInstance.timeElapsed.TotalSeconds < 30 ? 4 : GameController.gameInstance.timeElapsed.TotalSeconds < 60 ? 3 : GameController.gameInstance.timeElapsed.TotalSeconds < 90 ? 3 : GameController.gameInstance.timeElapsed.TotalSeconds < 120 ? 3 : 2;
		        }
		        int count = Common.rand.Next(mxCt);
		        for (int j = 0; j < count; j++)
		        {
		            // Each row places three objects on one random side, at lateral offsets 6, 11
		            // and 16 (negated for side 0), pushed 7 further out for desert type 4.
		            int side = Common.rand.Next(2);
		            for (int i = 0; i < 3; i++)
		            {
		                int treeNo = 0;
						int extraOffset = 0;
		                if (GameController.locationIndex == Common.LOCATION_INDEX_FOREST)
		                {
		                    // The random pick is replaced by treeType, which changes only when
		                    // treeCount reaches 50. The 50th tree still uses the old type; then
		                    // the type toggles between 0 and 1 and the count restarts.
		                    treeCount++;
		                    treeNo = Common.rand.Next(2);
                            if (treeCount < 50)
                            {
                                treeNo = treeType;
                            }
                            else
                            {
                                treeNo = treeType;
                                if (treeType != 0)
                                {
                                    treeType = 0;
                                }
                                else
                                {
                                    treeType = 1;
                                }
                                treeCount = 0;
                            }
		                }
		                else if (GameController.locationIndex == Common.LOCATION_INDEX_DESERT)
		                {
		                    // Desert types are 0, 1, 3 or 4, since 2 is remapped to 3, which makes
		                    // 3 twice as likely as each of the others.
		                    treeNo = Common.rand.Next(5);
		                    if (treeNo == 2)
		                    {
		                        treeNo = 3;
		                    }
		                    if (treeNo == 4)
		                    {
		                        extraOffset = 7;
		                    }
		                }
		                else if (GameController.locationIndex == Common.LOCATION_INDEX_SNOW)
		                {
		                    treeNo = Common.rand.Next(2);
		                }
		                // Rows are spread along the 100-unit piece at distance 100 × (count − j) /
		                // count, so three rows sit at 100, about 66.7 and about 33.3. Locations
		                // other than the three tested keep type 0.
		                TreesAndSignBoards tsb =
		                    new TreesAndSignBoards((side == 0 ? (-1 * 1) * 6 - i * 5 + -1 * extraOffset : (1 * 1) * 6 + i * 5 + extraOffset), this,
		                        (float)(100.0 * (count - j) / count), treeNo);
		                treesAndSignBoardsList.Add(tsb);
		            }
		        }
		    }
		    else
		    {
		        if (GameController.locationIndex == Common.LOCATION_INDEX_FOREST)
		        {
		            // The pond sits 37 units to a random side, at distance 50, the middle of the
		            // piece.
		            Pond pnd = new Pond((Common.rand.Next(2) == 0 ? -1*37 : 1*37), this, 50, 0);
                    pondList.Add(pnd);
		        }
		    }
		}
	}

	public void Render()
	{
		// Turning piece: corners are given relative to vertex 0 at height -5, then translated back
		// to vertex 0 with no rotation, since they are already in world orientation.
		if (angle != 0)
		{
			GameController.setVerticess(outerSquareVertices[0, 0] - outerSquareVertices[0, 0], -5, outerSquareVertices[0, 2] - outerSquareVertices[0, 2],
				outerSquareVertices[1, 0] - outerSquareVertices[0, 0], -5, outerSquareVertices[1, 2] - outerSquareVertices[0, 2],
				outerSquareVertices[2, 0] - outerSquareVertices[0, 0], -5, outerSquareVertices[2, 2] - outerSquareVertices[0, 2],
				outerSquareVertices[3, 0] - outerSquareVertices[0, 0], -5, outerSquareVertices[3, 2] - outerSquareVertices[0, 2]);

			float angleTemp = angle > 0 ? angle : angle * -1;
			float a = (float)Math.Cos(Common.DEGREES_TO_RADIANS(angleTemp));
			float b = (float)Math.Sin(Common.DEGREES_TO_RADIANS(angleTemp));
			// Wedge texture: the fourth pair is (0.5 − 0.5·cos|angle|, −|0.5·sin|angle||); at 30
			// degrees that is about (0.067, -0.25).
			GameController.setTexCoords (0f, 0f, 0.5f, 0f, 0f, 0.5f, 0.5f - 0.5f * a, (0.5f*b) > 0 ? -0.5f*b : 0.5f*b);
			// Negative turns use the other half of the atlas, with the x coordinate mirrored to
			// 0.5 + 0.5·cos(angle).
			if (angle < 0) {
				GameController.texCoords[0] = 0.5f;
				GameController.texCoords[1] = 0.00390625f;
				GameController.texCoords[2] = 1f;
				GameController.texCoords[3] = 0.00390625f;
				GameController.texCoords[4] = (float)(0.5 + (0.5 * Math.Cos (Common.DEGREES_TO_RADIANS (angle))));
				GameController.texCoords[5] = (0.5f*b) > 0 ? -0.5f*b : 0.5f*b;
				GameController.texCoords[6] = 1f;
				GameController.texCoords[7] = 0.5f;
				// For turns under 45 degrees, one far corner and its texture pair are folded onto
				// the other, so the strip effectively draws a single triangle from the start edge.
				if (angle > -45) {
					GameController.texCoords [6] = GameController.texCoords [4];
					GameController.texCoords [7] = GameController.texCoords [5];
					GameController.vertices[3].x = GameController.vertices[2].x;
					GameController.vertices[3].z = GameController.vertices[2].z;
				}
			} else if (angle > 0 && angle < 45) {
				GameController.texCoords [4] = GameController.texCoords [6];
				GameController.texCoords [5] = GameController.texCoords [7];
				GameController.vertices[2].x = GameController.vertices[3].x;
				GameController.vertices[2].z = GameController.vertices[3].z;
			}
			GameController.setTranslate(outerSquareVertices[0, 0], 0, outerSquareVertices[0, 2]);
			GameController.rotation.eulerAngles = new Vector3(0, 0, 0);
			GameController.setScale(1, 1, 1);
			Matrix4x4 matrix = Matrix4x4.TRS(GameController.translateVector, GameController.rotation, GameController.scaleVector);
			GL.MultMatrix(matrix);
			if (angle != 0 || angle > 45 || angle < -45)
			{
				GL.Begin(GL.TRIANGLE_STRIP);
				GL.Color(GameController.renderColorObject);
				GameController.globalGLDraw();
				GL.End();
			}
			else
			{
				GL.Begin(GL.TRIANGLES);
				GL.Color(GameController.renderColorObject);
				GameController.globalGLDraw();
				GL.End();
			}
		}
		else
		{
			// Straight piece: a flat rectangle 12.2 wide and 100 long at height -5, centred on
			// m_center and turned by the negative starting direction.
			GameController.setVerticess(-breath - 2.1f, -5, lenght, breath + 2.1f, -5, lenght, -breath - 2.1f, -5, -lenght, breath + 2.1f, -5,
				-lenght);
			GameController.setTexCoords(0f, 0.50390625f, 0.5f, 0.50390625f, 0f, 0.99609375f, 0.5f, 0.99609375f);

			GameController.setTranslate(m_center[0], 0, m_center[2]);
			GameController.rotation.eulerAngles = new Vector3(0, -overallAngleAtTimeOfCreation, 0);
			GameController.setScale(1, 1, 1);
			Matrix4x4 matrix = Matrix4x4.TRS(GameController.translateVector, GameController.rotation,
				GameController.scaleVector);
			GL.MultMatrix(matrix);

			GL.Begin(GL.TRIANGLE_STRIP);
			GL.Color(GameController.renderColorObject);
			GameController.globalGLDraw();
			GL.End();
		}
	}

	public void AdjustPositions()
	{
        
	}

    public void destroyBody()
    {
       
    }
}
