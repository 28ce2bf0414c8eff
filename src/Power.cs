/*
 * A collectible pickup placed on a road segment by index, drawn as a flickering glow plus an icon
 * and collected through startContact. The constructor uses the same lane and distance placement as
 * the roadside quads and draws its kind (type 0 to 2) at random. The instance powerType tracks
 * state: 1 waiting on the road, 2 and 5 active boosts, 3 and 11 spent rewards. A boost multiplies
 * the game's powerType by 2 or 5. AdjustPositions divides it back after enough distance and
 * restores the saved speed.
 */
using System;
using UnityEngine;
using Random = System.Random;

public class Power : Car
{
	public static int powerCount = 0;
	public static int powerPosition = 0;

	/// <summary>
	/// Atlas regions matching those Render passes inline: this array for type 1, texCoords1 for
	/// type 0 and texCoords2 for type 2. texCoords3 and texCoords4 hold the two glow frames.
	/// </summary>
	public static float[] texCoords =
	{
		0.001953125f, 0.0234375f,
		0.17773438f, 0.0234375f,
		0.001953125f, 0.9765625f,
		0.17773438f, 0.9765625f
	};

	public static float[] texCoords1 =
	{
		0.18164062f, 0.0234375f,
		0.40625f, 0.0234375f,
		0.18164062f, 0.9765625f,
		0.40625f, 0.9765625f
	};

	public static float[] texCoords2 =
	{
		0.421875f, 0.0234375f,
		0.5371094f, 0.0234375f,
		0.421875f, 0.9765625f,
		0.5371094f, 0.9765625f
	};

	public static float[] texCoords3 =
	{
		0.5527344f, 0.1171875f,
		0.7480469f, 0.1171875f,
		0.5527344f, 0.8828125f,
		0.7480469f, 0.8828125f
	};

	public static float[] texCoords4 =
	{
		0.76171875f, 0.1171875f,
		0.99609375f, 0.1171875f,
		0.76171875f, 0.8828125f,
		0.99609375f, 0.8828125f
	};

	public int scoreAcheived;
	public long powerTimeCounter;
	public int powerMessageCounter;
	public string powerMessage;
	/// <summary>
	/// 1 while lying uncollected on the road; startContact replaces it with a code for what was
	/// collected, and AdjustPositions sets it back to 1 when a boost ends.
	/// </summary>
	public int powerType;
	/// <summary>
	/// Kind of pickup, drawn from 0 to 2 by the constructor; it selects the icon in Render and the
	/// effect in startContact.
	/// </summary>
	public int type;
	public float angularVelocity;
	public float speed;
	public int rotateangle;
	/// <summary>
	/// Frame counter that drives the glow animation in Render.
	/// </summary>
	public int imageCtr;
	private int imageIndexCtr;

	public Power(int roadLane, int roadSegmentIndex, float distance)
	{
		lane = roadLane;
		roadIndex = roadSegmentIndex;
		// Placement follows the same steps as the roadside quads: the midpoint of the segment's
		// first edge, then a sideways lane offset. Distance then acts as a length on straight
		// segments, or as a rotation angle in degrees about the turn's pivot corner on curves.
		RoadSegment rdSgmt = GameController.gameInstance.roadSegmentList[roadIndex];
		if (rdSgmt.angle == 0)
		{
			m_centre[2] = (rdSgmt.outerSquareVertices[0, 2] + rdSgmt.outerSquareVertices[1, 2]) / 2;
			m_centre[0] = (rdSgmt.outerSquareVertices[0, 0] + rdSgmt.outerSquareVertices[1, 0]) / 2;
			m_centre[0] +=
							(float)
								(lane *
								 Math.Cos(Common.DEGREES_TO_RADIANS(rdSgmt.overallAngleAtTimeOfCreation)));
			m_centre[2] +=
							(float)
								(lane *
								 Math.Sin(Common.DEGREES_TO_RADIANS(rdSgmt.overallAngleAtTimeOfCreation)));
			m_centre[2] -=
							(float)
								(distance *
								 Math.Cos(Common.DEGREES_TO_RADIANS(rdSgmt.overallAngleAtTimeOfCreation)));
			m_centre[0] +=
							(float)
								(distance *
								 Math.Sin(Common.DEGREES_TO_RADIANS(rdSgmt.overallAngleAtTimeOfCreation)));
			m_centre[1] = -5;
		}
		else
		{
			m_centre[1] = -5;
			m_centre[2] = (rdSgmt.outerSquareVertices[0, 2] + rdSgmt.outerSquareVertices[1, 2]) / 2;
			m_centre[0] = (rdSgmt.outerSquareVertices[0, 0] + rdSgmt.outerSquareVertices[1, 0]) / 2;
			m_centre[0] +=
							(float)
								(lane *
								 Math.Cos(Common.DEGREES_TO_RADIANS(rdSgmt.overallAngleAtTimeOfCreation)));
			m_centre[2] +=
							(float)
								(lane *
								 Math.Sin(Common.DEGREES_TO_RADIANS(rdSgmt.overallAngleAtTimeOfCreation)));

			var x = m_centre[0];
			var y = m_centre[2];

			if (rdSgmt.angle > 0)
			{
				float originx = rdSgmt.outerSquareVertices[1, 0];
				float originy = rdSgmt.outerSquareVertices[1, 2];

				var tempx = x - originx;
				var tempy = y - originy;

				float rotated_x =
								(float)
									(originx + tempx*Math.Cos(Common.DEGREES_TO_RADIANS(distance)) -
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
			else if (rdSgmt.angle < 0)
			{
				float originx = rdSgmt.outerSquareVertices[0, 0];
				float originy = rdSgmt.outerSquareVertices[0, 2];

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
		speed = 0.3f;
		Inlane = true;
		destroyed = false;
		rotateangle = 0;
		// Starts in the waiting state, which startContact and the checks in Render and
		// AdjustPositions all test for.
		powerType = 1;
		type = Common.rand.Next(3);
		imageCtr = 0;
	}

	~Power()
	{
	}

	public void Render()
	{
		GameController.setColor(1, 1, 1, 1*GameController.gameInstance.globalAlpha);
		RenderingEngine.rdrEngine.setMaterialPass(12);
		float windowWidth = GameController.gameInstance.m_windowWidth;
		float windowHeight = GameController.gameInstance.m_windowHeight;
		
	
		GameController.setVerticess(
			-0.5f, -0.5f, 0,
			0.5f, -0.5f, 0,
			-0.5f, 0.5f, 0,
			0.5f, 0.5f, 0);
					// Glow alpha flickers between 0.3 and 0.65 (Next(8) is 0 to 7, divided by 20);
					// this replaces the colour set at the top.
					GameController.setColor(1, 1, 1, 0.3f + (Common.rand.Next(8)/20f));
		// imageCtr++/4%2 flips every four calls: counts 0 to 3 show the first glow frame, 4 to 7
		// the second, and so on.
		if (imageCtr++/4%2 == 0)
		{
			GameController.setTexCoords(
				0.5527344f, 0.1171875f, 0.7480469f, 0.1171875f, 0.5527344f, 0.8828125f,
				0.7480469f, 0.8828125f);
		}
		else
		{
			GameController.setTexCoords(
				0.76171875f, 0.1171875f, 0.99609375f, 0.1171875f, 0.76171875f, 0.8828125f,
				0.99609375f, 0.8828125f);
		}

		GameController.setTranslate(m_centre[0], m_centre[1], m_centre[2]);
		// The glow turns by the game's current rotation angle rather than by its segment's
		// direction, and is scaled 3.5 by 2.75.
		GameController.rotation.eulerAngles = new Vector3(0, -GameController.gameInstance.currentRotatedAngle, 0);
		GameController.setScale(3.5f, 2.75f, 1);

		var matrix = Matrix4x4.TRS(GameController.translateVector, GameController.rotation, GameController.scaleVector);
		GL.MultMatrix(matrix);
		GL.Begin(GL.TRIANGLE_STRIP);
		GL.Color(GameController.renderColorObject);
		GameController.globalGLDraw();
		GL.End();

		// Icon pass at full alpha. Its scale is multiplied onto the glow matrix, so the icon ends
		// up about 1.02 by 2.04 for type 2 (3.5 × 0.2914, 2.75 × 0.7418) and about 1.70 by 1.70
		// otherwise.
		GameController.setColor(1, 1, 1, 1*GameController.gameInstance.globalAlpha);
		if (type == 2)
		{
			GameController.setScale(0.2914f, 0.7418f, 1);
		}
		else
		{
			GameController.setScale(0.4857f, 0.6182f, 1);
		}
		matrix *= Matrix4x4.Scale(GameController.scaleVector);
		switch (type)
		{
			case 0:
				GameController.setTexCoords(
					0.18164062f, 0.0234375f, 0.40625f, 0.0234375f, 0.18164062f, 0.9765625f,
					0.40625f,
					0.9765625f);
				break;
			case 1:
				GameController.setTexCoords(
					0.001953125f, 0.0234375f, 0.17773438f, 0.0234375f, 0.001953125f,
					0.9765625f,
					0.17773438f, 0.9765625f);
				break;
			case 2:
				GameController.setTexCoords(
					0.421875f, 0.0234375f, 0.5371094f, 0.0234375f, 0.421875f, 0.9765625f,
					0.5371094f,
					0.9765625f);
				break;
		}

		GL.MultMatrix(matrix);
		GL.Begin(GL.TRIANGLE_STRIP);
		GL.Color(GameController.renderColorObject);
		GameController.globalGLDraw();
		GL.End();

		// An uncollected pickup whose segment is behind the hero's segment is marked destroyed;
		// active boosts (powerType 2 or 5) are left alone.
		if (roadIndex < GameController.gameInstance.roadIndexOfHero && powerType == 1)
		{
			destroyed = true;
		}
	}

	public void startContact()
	{
		// Only a waiting pickup reacts, so repeated contact cannot apply it twice.
		if (destroyed || powerType != 1)
		{
			return;
		}
		powerType = type;
		switch (powerType)
		{
			case 0:
				AudioManager.instance.PlayPowerSTK();
				powerType = 2;
				// The game's powerType holds a product of factors 2 and 5 for the two boosts. The
				// hero's speed is saved as oldSpeed only when neither factor is present, so a
				// stacked second boost does not save an already boosted speed.
				if (GameController.gameInstance.powerType%2 != 0 && GameController.gameInstance.powerType%5 != 0)
				{
					GameController.gameInstance.m_hero.oldSpeed = GameController.gameInstance.m_hero.speed;
				}
				// Boosted speed is the selected car's base speed plus 1. The pickup stays alive
				// with powerType 2 so that AdjustPositions can end the boost later.
				GameController.gameInstance.m_hero.speed = Common.carlist[GameController.gameInstance.carIndex].speed + 1;
				GameController.gameInstance.powerType *= 2;
				// Resetting the covered distance starts the boost's duration afresh.
				GameController.gameInstance.powerCoveredDistance = 0;
				GameController.gameInstance.powerMessage = "Super Run.";
				GameController.gameInstance.powerMessageCounter = 30;
				GameController.gameInstance.lastPowerCollected = 2;
				break;
			case 1:
				// The bonus scales with the car's powerMultiplier: 10 gives 30 coins and 15 gives
				// 45; the cast drops any fraction.
				GameController.gameInstance.coinsCollected +=
								(int)
									(30f*
									 Common.carlist[GameController.gameInstance.carIndex].powerMultiplier/
									 10.0);
				powerType = 3;
				destroyed = true;
				GameController.gameInstance.powerMessage = "Bonus";
				GameController.gameInstance.powerMessageCounter = 30;
				GameController.gameInstance.lastPowerCollected = 3;
				break;
			case 2:
				// Instant rewards destroy the pickup at once, unlike the boosts.
				GameController.gameInstance.missilesLeft += 2;
				powerType = 11;
				destroyed = true;
				GameController.gameInstance.powerMessage = "2 Missiles";
				GameController.gameInstance.powerMessageCounter = 30;
				GameController.gameInstance.lastPowerCollected = 11;
				break;
			case 3:
				AudioManager.instance.PlayPowerSTK();
				// Same boost flow as case 0 but with factor 5, and no message is set.
				powerType = 5;
				if (GameController.gameInstance.powerType%2 != 0 && GameController.gameInstance.powerType%5 != 0)
				{
					GameController.gameInstance.m_hero.oldSpeed = GameController.gameInstance.m_hero.speed;
				}
				GameController.gameInstance.m_hero.speed = Common.carlist[GameController.gameInstance.carIndex].speed + 1;
				GameController.gameInstance.powerType *= 5;
				GameController.gameInstance.powerCoveredDistance = 0;
				break;
			case 4:
				break;
			case 5:
				break;
			case 6:
				break;
			case 7:
				break;
			case 8:
				break;
		}
	}

	public void endContact()
	{
	}

	public void destroyBody()
	{
	}

	public void AdjustPositions()
	{
		if (powerType == 1)
		{
			// While uncollected, roadIndex is refreshed to the first segment that contains the
			// centre. The last-index check runs after the containment test, so the final segment
			// is still tried before roadIndex becomes -1 and the method returns. An empty list
			// leaves roadIndex unchanged.
			for (int i = 0; i < GameController.gameInstance.roadSegmentList.Count; i++)
			{
				if (GameController.gameInstance.checkPointLiesWithinRoadSegment(i, m_centre))
				{
					roadIndex = i;
					break;
				}
				if (i == GameController.gameInstance.roadSegmentList.Count - 1)
				{
					roadIndex = -1;
					return;
				}
			}
		}
		// A boost lasts until the covered distance exceeds 500 × powerMultiplier / 10, for example
		// 500 units at multiplier 10.
		if (GameController.gameInstance.powerCoveredDistance >
		    500f*Common.carlist[GameController.gameInstance.carIndex].powerMultiplier/10f &&
		    powerType == 2)
		{
			AudioManager.instance.PlayGameplaySTK();
			// Dividing by 2 removes only this boost's factor, so a stacked factor-5 boost stays in
			// effect.
			GameController.gameInstance.powerType = GameController.gameInstance.powerType/2;
			destroyed = true;
			GameController.gameInstance.m_hero.speed = GameController.gameInstance.m_hero.oldSpeed;
			powerType = 1;
			// Adds 500 × powerMultiplier / (200 × speed) whole seconds, using the restored speed:
			// multiplier 10 and speed 5 give 5000 / 1000 = 5 seconds.
			GameController.gameInstance.pausedTimeElapsed =
							GameController.gameInstance.pausedTimeElapsed.Add(
								new TimeSpan(0, 0,
									(int)
										(500f*Common.carlist[GameController.gameInstance.carIndex].powerMultiplier/
										 (200d*GameController.gameInstance.m_hero.speed))));
		}
		// If the block above ran, powerType is now 1, so at most one of the two expiry blocks
		// applies per call.
		if (GameController.gameInstance.powerCoveredDistance >
		    500f*Common.carlist[GameController.gameInstance.carIndex].powerMultiplier/10f &&
		    powerType == 5)
		{
			AudioManager.instance.PlayGameplaySTK();
			GameController.gameInstance.powerType = GameController.gameInstance.powerType/5;
			destroyed = true;
			GameController.gameInstance.m_hero.speed = GameController.gameInstance.m_hero.oldSpeed;
			powerType = 1;
			GameController.gameInstance.pausedTimeElapsed =
							GameController.gameInstance.pausedTimeElapsed.Add(
								new TimeSpan(0, 0,
									(int)
										(500f*Common.carlist[GameController.gameInstance.carIndex].powerMultiplier/
										 (200d*GameController.gameInstance.m_hero.speed))));
		}
	}
}
