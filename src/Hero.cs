/*
 * Moves, collides and draws the hero car each frame. AdjustPositions is the update step. It eases
 * lane changes and applies power or head-start speed decay and time-based speed caps. It turns the
 * car and the shared camera angle on curved road segments, applies gravity and moves along the
 * road. It then resolves overlaps with other cars, coins, static vehicles, barricades and powers,
 * and advances the virtual centreline point and distance counters held in
 * GameController.gameInstance. Render draws tyres, body, flames and effects as textured quads
 * through GameController's shared translate, rotation and scale state, and advances the hop and
 * wheel animation counters as it goes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Random = System.Random;
using Object = UnityEngine.Object;


/*
 * Description:logic or update from game controller class.
 */

public class Hero : Car
{
	/// <summary>
	/// Hop animation counter driven by Render. At 0 it stays idle; any other value is incremented
	/// once per Render call and reset to 0 on reaching 64. Values 1 to 28 shift the tyres in y, and
	/// the windows 29 to 33, 41 to 45 and 53 to 57 lower the body and flames by 0.04.
	/// </summary>
	public int jumpCounter=0;
	/// <summary>
	/// Shared by every Hero and overwritten before each overlap test in AdjustPositions. a always
	/// receives the hero's position and box sizes and b the object being tested, so neither keeps
	/// meaningful values between tests.
	/// </summary>
	public static AABB a = new AABB(1);
	public static AABB b = new AABB(1);
	/// <summary>
	/// Starting z position, the same value the constructor puts in m_centre[2].
	/// </summary>
	public float initialZ;
	/// <summary>
	/// Visual effects spawned by collisions: type 0 on a crash or on breaking an obstacle without
	/// power, type 3 on a powered hit. Render draws them in list order, and AdjustPositions removes
	/// those flagged destroyed.
	/// </summary>
	public  List<Effects> effectsList=new List<Effects>();
	/// <summary>
	/// Degrees turned during the last curve step. It is positive on segments with a positive angle
	/// and negative otherwise. It is also the rotation applied to m_centre about the curve's pivot
	/// vertex, and it is subtracted again when a crash rolls the update back.
	/// </summary>
	public float angularVelocity=0;
	/// <summary>
	/// Forward speed. Each update moves the car speed / 2 world units, either along the heading or
	/// as an arc on a curve. A crash with another car resets it to 0.6.
	/// </summary>
	public float speed;
	public int gear;
	public int jump;
	/// <summary>
	/// Vertical velocity. AdjustPositions subtracts 0.07 from it each update while the car is above
	/// the ground height of -4.5 or still moving up.
	/// </summary>
	public float yVelocity;
	/// <summary>
	/// Floor for the power and head-start wind-down: in those branches speed is never lowered below
	/// this value.
	/// </summary>
	public float oldSpeed;
	public float beforeBreakSpeed;
	public DateTime breakStartTime;
	/// <summary>
	/// Opacity multiplier for the tyres and body, combined with the game's globalAlpha in Render.
	/// AdjustPositions puts it back to 1 whenever no power or head start is active.
	/// </summary>
	public float alpha;
	/// <summary>
	/// Advanced once per AdjustPositions call and wrapped from 301 back to 0, so it stays within 0
	/// to 300.
	/// </summary>
	public int renderCount;
	/// <summary>
	/// Highest speed reached in normal driving. After a crash drops speed to 0.6, speed climbs back
	/// toward this value by 0.008 per update.
	/// </summary>
	public float maxSpeed;
	/// <summary>
	/// Animation counter shared by the tyre and flame sprites. RenderTyres advances it once per
	/// call, not once per tyre.
	/// </summary>
	public int tyreMotion;
	/// <summary>
	/// Only velocity[1] is read in this class. While a bomb blast exists it is multiplied by 90 and
	/// used as the z rotation of every quad.
	/// </summary>
	public float[] velocity=new float[3];
	/// <summary>
	/// Lane values handled in this class are -3, -1, 1 and 3. laneChangeLane counts the updates
	/// left in a lane change, and while it is above 0 the sprites are chosen from prevLane.
	/// prevLane catches up with lane when the count reaches 0.
	/// </summary>
	public	int prevLane,laneChangeLane;
	
	/// <summary>
	/// Position saved before the horizontal move of each update, so that a crash with another car
	/// can put the hero back where it was.
	/// </summary>
	private float[] prevM_centre=new float[3];
	private int imageIndexCtr;
	/// <summary>
	/// Update counter that restarts the engine sound once every 45 calls.
	/// </summary>
	private int carSoundIndex;
	/// <summary>
	/// Places the hero in lane 1 at the ground height of -4.5, with gear 3 and all counters,
	/// velocities and jump state at zero.
	/// </summary>
	public Hero ()
	{
		lane = 1;
		prevLane = lane;
		laneChangeLane = 0;
		
		
		// tan(22.5 degrees) is about 0.4142, so side is about -5.7 / 0.4142 = -13.76. That value
		// becomes both the starting z and initialZ.
		var side = -5.7f / (float)Math.Tan(Common.DEGREES_TO_RADIANS(45f) / 2d);
		
		m_centre [0] = 1;
		// -4.5 is the ground height that AdjustPositions clamps y to and treats as resting on the
		// road.
		m_centre [1] = -4.5f;
		
		m_centre [2] = side;
		initialZ = side;
		
		imageIndexCtr = 0;
		
		// Speed starts at 0.6, the same value a crash resets it to, and maxSpeed begins equal to
		// it.
		speed = 0.6f;
		Inlane = true;
		destroyed = false;
		jump = 0;
		yVelocity = 0;
		gear = 3;
		beforeBreakSpeed = 0;
		// DateTime(0) is tick zero, the earliest representable time.
		breakStartTime = new DateTime (0);
		carSoundIndex = 0;
		alpha = 1;
		renderCount = 0;
		maxSpeed = speed;
		velocity [0] = 0;
		velocity [1] = 0;
		velocity [2] = 0;
		tyreMotion = 0;
		jumpCounter = 0;
	}
	//All render functions renders the model on opengl

	/*
	 * Description: This method will render the hero car and its components
	 */
	
	public void Render ()
	{
		
		// Tyres and body are drawn with this faded colour. The flames switch back to opaque white
		// later, so they do not fade.
		GameController.setColor (1, 1, 1,  alpha*GameController.gameInstance.globalAlpha);
		// Translate, rotation and scale are shared GameController state. Each part of the car
		// starts from a cleared translate and builds its offset with addTranslate, so the order of
		// these calls matters.
		GameController.setTranslate (0, 0, 0);
		/*Adjustment*/
		GameController.rotation.eulerAngles = new Vector3 (0, -  GameController.gameInstance.currentRotatedAngle,(GameController.gameInstance.bombBlast != null)?velocity [1] * 90:0);

		// Car 11 is stretched 10 percent in y; every other car is drawn at unit scale.
		if (GameController.gameInstance.carIndex == 11) {
			GameController.setScale (1f, 1.1f, 1);
		} else {
			GameController.setScale (1, 1, 1);
		}



		// While a lane change is in progress, the sprite set of prevLane stays in use. These x
		// nudges move the tyre origin; for example, lane -1 shifts it 0.1 left. Any other lane
		// value adds nothing.
		switch ((laneChangeLane <= 0) ? lane : prevLane) {
		case -3: //Adjust left
			GameController.addTranslate (-0.05f, 0, 0);
			break;
		case -1: //Adjust left
			GameController.addTranslate (-0.1f, 0, 0);
			break;
		case 1: //Adjust left
			GameController.addTranslate (-0.05f, 0, 0);
			break;
			
		case 3:
			GameController.addTranslate (-0f, 0, 0);
			break;
		}
		
		// Hop offset. For jumpCounter 1 to 17 the tyres move by -jumpCounter / 400, and from 18 to
		// 28 by -(36 - jumpCounter) / 400. For example, 10 gives -0.025, 18 gives -0.045 and 28
		// gives -0.02.
		if (jumpCounter != 0) {
			
			if (jumpCounter < 18)
			{
				GameController.addTranslate(0,-((float)jumpCounter)/400,0);
				
			}else if(jumpCounter <= 28) {
				GameController.addTranslate(0,-((36f-jumpCounter)/400),0);
			}
			// Advanced once per Render call while nonzero. The wrap at 64 is checked only after
			// the body has been positioned.
			jumpCounter++;
		}
		
			// Tyres are drawn first, and they are the only part that sees the hop offset because
			// the translate is cleared again right after.
			RenderTyres ();
		
	// Clearing the translate here keeps the tyre offsets and the hop shift from leaking into the
	// body position.
	GameController.setTranslate (0, 0, 0);
		/*Adjustment*/
		GameController.rotation.eulerAngles = new Vector3 (0,-  GameController.gameInstance.currentRotatedAngle,(GameController.gameInstance.bombBlast != null)?velocity [1] * 90:0);
		
		if (GameController.gameInstance.carIndex == 11) {
			GameController.setScale (1f, 1.1f, 1);
		} else {
			GameController.setScale (1, 1, 1);
		}

		
		// Same lane nudge as for the tyres, applied again because the translate was cleared.
		switch ((laneChangeLane <= 0) ? lane : prevLane) {
			case -3: //Adjust left
			GameController.addTranslate (-0.05f, 0, 0);
			break;
			case -1: //Adjust left
			GameController.addTranslate (-0.1f, 0, 0);
			break;
			case 1: //Adjust left
			GameController.addTranslate (-0.05f, 0, 0);
			break;
			
			case 3:
			GameController.addTranslate (-0f, 0, 0);
			break;
		}
		// The body quad is 2 units wide and 1.6 tall, centred on the origin, with vertices in
		// strip order: bottom-left, bottom-right, top-left, top-right.
		GameController.setVerticess (-1, -0.8f, 0, 1, -0.8f, 0, -1, +0.8f, 0, 1, 0.8f, 0);
		RenderingEngine.rdrEngine.setMaterialPass (3);
		float tWidth = 0;
		float Twidth1 = 0;
		// Sets the horizontal texture window. Lanes 1 and -1 sample u 0 to 100 of 256, and lanes 3
		// and -3 sample 100 to 200. The negative lanes reuse the positive lanes' columns and add
		// 180 degrees of yaw, so the same image is shown mirrored.
		switch ((laneChangeLane <= 0) ? lane : prevLane) {
			case 3:

			tWidth = 100;
			Twidth1 = 200;
			
			break;
			case 1:

			tWidth = 0;
			Twidth1 = 100;			
			break;
			case -1:

			tWidth = 0;
			Twidth1 = 100;	
			GameController.rotation.eulerAngles = new Vector3 (0, -GameController.gameInstance.currentRotatedAngle+180,(GameController.gameInstance.bombBlast != null)?velocity [1] * 90:0);
			break;
			
			case -3:
			
			tWidth = 100;
			Twidth1 = 200;
			GameController.rotation.eulerAngles = new Vector3 (0, -GameController.gameInstance.currentRotatedAngle+180,(GameController.gameInstance.bombBlast != null)?velocity [1] * 90:0);
			break;
		}
		
		
		// Per-car trim subtracted from the top edge of the texture row: 10 for car 3, 1 for car
		// 11, 4 for cars 5, 7 and 9, and 14 for all others.
		float shiftFactorOfCarSelected=(GameController.gameInstance.carIndex==3)?10:(GameController.gameInstance.carIndex==11)?1:(GameController.gameInstance.carIndex==5||GameController.gameInstance.carIndex==9||GameController.gameInstance.carIndex==7)?4:14;
		// Each car owns an 80-pixel row of a 1024-pixel texture, counted down from the top. For
		// car 0, v1 = (1024 - 80) / 1024 = 0.922 and v2 = (1024 - 0 - 14) / 1024 = 0.986. Car 11
		// also gives up 10 pixels at the bottom, so v1 = (1024 - 960 - 10) / 1024 = 0.053 and v2 =
		// (1024 - 880 - 1) / 1024 = 0.140.
		float v1 = (1024f-(GameController.gameInstance.carIndex+1)*80-((GameController.gameInstance.carIndex==11)?10:0)) / 1024;
		float v2 = (1024-GameController.gameInstance.carIndex*80-shiftFactorOfCarSelected) / 1024;
		
		
		
		// Texture coordinates follow the vertex order: the bottom corners take v1 and the top
		// corners take v2.
		GameController.setTexCoords (tWidth / 256, v1, Twidth1 / 256, v1, tWidth / 256, v2, Twidth1 / 256, v2);

		// Turns the accumulated local offset into world x and z using the cached cosine and sine
		// of the rotated angle. At an angle of 0 this reduces to Cx = x and Cz = z.
		float Cx = GameController.translateVector.x * GameController.CosOfRotatedAngle + GameController.translateVector.z * GameController.SineOfRotatedAngle;
		float Cz = GameController.translateVector.z * GameController.CosOfRotatedAngle + GameController.translateVector.x * GameController.SineOfRotatedAngle;
		
		// In three 5-update windows of the hop counter (29 to 33, 41 to 45 and 53 to 57), the body
		// sits exactly 0.04 below m_centre y, ignoring the translate y. This makes it dip three
		// times after the tyre movement ends.
		if ((jumpCounter > 28 && jumpCounter < 34) || (jumpCounter > 40 && jumpCounter < 46) || (jumpCounter > 52 && jumpCounter < 58))
		{
			
			Matrix4x4 TranslationMatrix = Matrix4x4.TRS (new Vector3 (m_centre [0] + Cx, m_centre [1] - 0.04f, m_centre [2] + Cz), GameController.rotation, GameController.scaleVector);
			GL.MultMatrix (TranslationMatrix);
		}
		else 
		{
			// Outside the dip windows the body also adds the translate y. After the reset that is
			// 0, because the lane nudges change only x.
			Matrix4x4 TranslationMatrix = Matrix4x4.TRS (new Vector3 (m_centre [0] + Cx, m_centre [1] + GameController.translateVector.y, m_centre [2] + Cz), GameController.rotation, GameController.scaleVector);
			GL.MultMatrix (TranslationMatrix);
		}
		// Ends the hop animation. A new hop begins only when jumpCounter is set nonzero again.
		if (jumpCounter >= 64) {
			jumpCounter = 0;
		}
		
		// globalGLDraw is called between Begin and End, after the vertex, texture coordinate and
		// colour setters above, so those must be set first.
		GL.Begin (GL.TRIANGLE_STRIP);
		GL.Color (GameController.renderColorObject);
		GameController.globalGLDraw ();
		GL.End ();
		
		// Clears the 180-degree yaw set for negative lanes and resets the colour, so the flames
		// start unmirrored and fully opaque.
		GameController.rotation.eulerAngles = new Vector3 (0, -  GameController.gameInstance.currentRotatedAngle,(GameController.gameInstance.bombBlast != null)?velocity [1] * 90:0);
		GameController.setColor(1,1,1,1);
		// This power test recurs throughout the class: a powerType divisible by 2 or 5, or an
		// active head start, counts as powered. For example, powerType 4, 5 or 10 draws flames,
		// while 3 or 7 does not.
		if (GameController.gameInstance.powerType % 2 == 0 || GameController.gameInstance.powerType % 5 == 0 || GameController.gameInstance.headStartOn) {
			
			RenderCarFire ();
			
		}

		// Effects are drawn every frame until AdjustPositions removes those flagged destroyed.
		for(int l=0;l<effectsList.Count;l++)
		{
			effectsList[l].Render();
			
		}
		
	}
	
	/// <summary>
	/// Draws two flame sprites per frame. The first sits at a per-car, per-lane offset and the
	/// second 0.7 to 0.81 units further along x, each tilted by a lane-dependent roll. The offsets
	/// add onto the translate left by the body, so Render must call this after drawing the body.
	/// </summary>
	public void RenderCarFire ()
	{
		// The flame quad is 0.2 wide and 0.4 tall.
		GameController.setVerticess (-0.1f, -0.2f, 0, 0.1f, -0.2f, 0, -0.1f, +0.2f, 0, 0.1f, 0.2f, 0);
		
		RenderingEngine.rdrEngine.setMaterialPass (9);
		
		
		// Common shift for every car, added to the body's lane nudge still held in the translate.
		GameController.addTranslate (-0.278f, -0.6f, 0);
		
		// The car index selects the flame position. An index outside 0 to 11, or a lane outside
		// -3, -1, 1 and 3, leaves only the common shift.
		switch (GameController.gameInstance.carIndex) {
			
			
		// Worked example for car 0 in lane 3: body nudge 0, common shift (-0.278, -0.6) and lane
		// shift (0.25, -0.3). Together these put the first flame at (-0.028, -0.9) before
		// rotation.
		case 0: //Maruti 800 
			
			switch ((laneChangeLane <= 0) ? lane : prevLane) {
			case -3:
				GameController.addTranslate (-0.37f, -0.25f, 0);
				break;
				
			case -1:
				GameController.addTranslate (-0.15f, -0.3f, 0);
				break;
				
			case 1:
				GameController.addTranslate (0.02f, -0.3f, 0);
				break;
				
			case 3:
				GameController.addTranslate (0.25f, -0.3f, 0);
				break;
			}
			
			break;
			
			//------------------------//
			case 1: //superemo
				// Car 1 uses one y shift of -0.33 in every lane; only x varies, from -0.35 in lane
				// -3 to 0.2 in lane 3.
				switch ((laneChangeLane <= 0) ? lane : prevLane) {
				case -3:
					GameController.addTranslate (-0.35f, -0.33f, 0);
					break;
					
				case -1:
					GameController.addTranslate (-0.19f, -0.33f, 0);
					break;
					
				case 1:
					GameController.addTranslate (0.035f, -0.33f, 0);
					break;
					
				case 3:
					GameController.addTranslate (0.2f, -0.33f, 0);
					break;
				}
				break;
				//---------------------//
				
			case 2: //ricktruck
				
				// Car 2 in lane 1: the body nudge -0.05, the common shift -0.278 and the lane
				// shift 0.064 give x = -0.264.
				switch ((laneChangeLane <= 0) ? lane : prevLane) {
				case -3:
					GameController.addTranslate (-0.33f, -0.3f, 0);
					break;
					
				case -1:
					GameController.addTranslate (-0.2f, -0.3f, 0);
					break;
					
				case 1:
					GameController.addTranslate (0.064f, -0.3f, 0);
					break;
					
				case 3:
					GameController.addTranslate (0.2f, -0.3f, 0);
					break;
				}
				break;
				//---------------------//
				
			case 3: //fiat
				// Cars 3 and 7 are the only cars whose lane 1 flame moves left rather than right;
				// here the x shift is -0.014.
				switch ((laneChangeLane <= 0) ? lane : prevLane) {
				case -3:
					GameController.addTranslate (-0.34f, -0.33f, 0);
					break;
					
				case -1:
					GameController.addTranslate (-0.13f, -0.33f, 0);
					break;
					
				case 1:
					GameController.addTranslate (-0.014f, -0.33f, 0);
					break;
					
				case 3:
					GameController.addTranslate (0.18f, -0.33f, 0);
					break;
				}
				break;
				//---------------------//
			case 4: //Electra
				
				// Car 4 uses y -0.335 in every lane; only car 11, at -0.35, sits lower.
				switch ((laneChangeLane <= 0) ? lane : prevLane) {
				case -3:
					GameController.addTranslate (-0.365f, -0.335f, 0);
					break;
					
				case -1:
					GameController.addTranslate (-0.225f, -0.335f, 0);
					break;
					
				case 1:
					GameController.addTranslate (0.075f, -0.335f, 0);
					break;
					
				case 3:
					GameController.addTranslate (0.22f, -0.335f, 0);
					break;
				}
				break;
				//---------------------//
			case 5: //Chevrolet
				
				// Cars 0 and 5 are the only cars whose flame y shift depends on the lane. Here the
				// outer lanes use -0.3 and the inner lanes -0.33.
				switch ((laneChangeLane <= 0) ? lane : prevLane) {
				case -3:
					GameController.addTranslate (-0.39f, -0.3f, 0);
					break;
					
				case -1:
					GameController.addTranslate (-0.186f, -0.33f, 0);
					break;
					
				case 1:
					GameController.addTranslate (0.03f, -0.33f, 0);
					break;
					
				case 3:
					GameController.addTranslate (0.22f, -0.3f, 0);
					break;
				}
				break;
				//---------------------//
				
			case 6: //Toyota
				
				// Car 6 in lane -1: x = body nudge -0.1 + common shift -0.278 + lane shift -0.23 =
				// -0.608.
				switch ((laneChangeLane <= 0) ? lane : prevLane) {
				case -3:
					GameController.addTranslate (-0.34f, -0.32f, 0);
					break;
					
				case -1:
					GameController.addTranslate (-0.23f, -0.32f, 0);
					break;
					
				case 1:
					GameController.addTranslate (0.09f, -0.32f, 0);
					break;
					
				case 3:
					GameController.addTranslate (0.2f, -0.32f, 0);
					break;
				}
				break;
				//---------------------//
				
			case 7: //swift
				
				// Car 7's first flame spans from -0.42 in lane -3 to 0.17 in lane 3. Its second
				// flame is later placed 0.8 to 0.81 further along x, where most cars use 0.7.
				switch ((laneChangeLane <= 0) ? lane : prevLane) {
				case -3:
					GameController.addTranslate (-0.42f, -0.33f, 0);
					break;
					
				case -1:
					GameController.addTranslate (-0.216f, -0.33f, 0);
					break;
					
				case 1:
					GameController.addTranslate (-0.02f, -0.33f, 0);
					break;
					
				case 3:
					GameController.addTranslate (0.17f, -0.33f, 0);
					break;
				}
				break;
				//---------------------//
				
			case 8: //tata
				
				// Car 8 uses y -0.32 in every lane, as car 6 does.
				switch ((laneChangeLane <= 0) ? lane : prevLane) {
				case -3:
					GameController.addTranslate (-0.29f, -0.32f, 0);
					break;
					
				case -1:
					GameController.addTranslate (-0.19f, -0.32f, 0);
					break;
					
				case 1:
					GameController.addTranslate (0.06f, -0.32f, 0);
					break;
					
				case 3:
					GameController.addTranslate (0.17f, -0.32f, 0);
					break;
				}
				break;
				//---------------------//
				
			case 9: //lancer
				
				// Car 9 has the narrowest lane spread of any car: 0.45, from -0.3 to 0.15.
				switch ((laneChangeLane <= 0) ? lane : prevLane) {
				case -3:
					GameController.addTranslate (-0.3f, -0.33f, 0);
					break;
					
				case -1:
					GameController.addTranslate (-0.19f, -0.33f, 0);
					break;
					
				case 1:
					GameController.addTranslate (0.038f, -0.33f, 0);
					break;
					
				case 3:
					GameController.addTranslate (0.15f, -0.33f, 0);
					break;
				}
				break;
				//---------------------//
				
			case 10: //hummer
				
				// Car 10 uses the same lane -3 and lane 3 shifts as car 2: (-0.33, -0.3) and (0.2,
				// -0.3).
				switch ((laneChangeLane <= 0) ? lane : prevLane) {
				case -3:
					GameController.addTranslate (-0.33f, -0.3f, 0);
					break;
					
				case -1:
					GameController.addTranslate (-0.19f, -0.3f, 0);
					break;
					
				case 1:
					GameController.addTranslate (0.054f, -0.3f, 0);
					break;
					
				case 3:
					GameController.addTranslate (0.2f, -0.3f, 0);
					break;
				}
				break;
				//---------------------//
				
			case 11: //corvette
				
				// Car 11 sits lowest, at y -0.35, and has the widest lane spread: 0.64, from -0.39
				// to 0.25.
				switch ((laneChangeLane <= 0) ? lane : prevLane) {
				case -3:
					GameController.addTranslate (-0.39f, -0.35f, 0);
					break;
					
				case -1:
					GameController.addTranslate (-0.19f, -0.35f, 0);
					break;
					
				case 1:
					GameController.addTranslate (0.048f, -0.35f, 0);
					break;
					
				case 3:
					GameController.addTranslate (0.25f, -0.35f, 0);
					break;
				}
				break;
		}
		
		
		//---------------------//
		float tWidth = 0;
		float Twidth1 = 0;
		float Theight1 = 0;
		float Theight2 = 0;
		
		// Flame animation. tyreMotion % 8 picks one of four 16-pixel columns of a 64-pixel-wide
		// texture, each held for two frames. For example, tyreMotion 13 gives 13 % 8 = 5, which
		// selects columns 32 to 48, or u 0.5 to 0.75.
		switch (tyreMotion % 8) {
			
			
		case 0:
		case 1:
			tWidth = 0;
			Twidth1 = 16;
			break;
		case 2:
		case 3:
			tWidth = 16;
			Twidth1 = 32;
			break;
		case 4:
		case 5:
			tWidth = 32;
			Twidth1 = 48;
			break;
		case 6:
		case 7:
			tWidth = 48;
			Twidth1 = 64;
			break;
		}
		//---------------------//
		
		int shiftFactor=0;
		// Roll in degrees added to the z rotation of both flames: 14 for lane 3, 7 for lane 1, -7
		// for lane -1, -14 for lane -3, and 0 for any other value.
		int laneOfCar=(laneChangeLane <= 0) ? lane : prevLane;
		switch (laneOfCar) {
			case 3:
			shiftFactor=14;
			break;			
			case 1:
			shiftFactor=7;			
			break;
			case -1:
			shiftFactor=-7;	
			break;
			case -3:
			shiftFactor=-14;
			break;
		}
		// Samples the full texture height, v 0 to 1, with u taken from the chosen column divided
		// by 64.
		GameController.setTexCoords (tWidth / 64, 0, Twidth1 / 64, 0, tWidth / 64, 1, Twidth1 / 64, 1);
		
		float Cx = GameController.translateVector.x * GameController.CosOfRotatedAngle + GameController.translateVector.z * GameController.SineOfRotatedAngle;
		float Cz = GameController.translateVector.z * GameController.CosOfRotatedAngle + GameController.translateVector.x * GameController.SineOfRotatedAngle;
		// The tilt is added only for this draw and subtracted right after, so the rotation returns
		// to its previous value.
		GameController.rotation.eulerAngles = new Vector3 (GameController.rotation.eulerAngles.x, GameController.rotation.eulerAngles.y, GameController.rotation.eulerAngles.z+shiftFactor);
		
		// Same three dip windows as the body, lowering the flame by 0.04 while keeping the
		// translate y.
		if ((jumpCounter > 28 && jumpCounter < 34) || (jumpCounter > 40 && jumpCounter < 46) || (jumpCounter > 52 && jumpCounter < 58))
		{
			Matrix4x4 matrix2 = Matrix4x4.TRS (new Vector3 (m_centre [0] + Cx, m_centre [1] - 0.04f + GameController.translateVector.y, m_centre [2] + Cz), GameController.rotation, GameController.scaleVector);
			GL.MultMatrix (matrix2);
			if (jumpCounter >= 64) {
				jumpCounter = 0;
			}
		}
		else
		{
			Matrix4x4 matrix2 = Matrix4x4.TRS (new Vector3 (m_centre [0] + Cx,m_centre [1]+ GameController.translateVector.y,m_centre [2] + Cz), GameController.rotation, GameController.scaleVector);
			GL.MultMatrix (matrix2);
		}
		GL.Begin (GL.TRIANGLE_STRIP);
		GL.Color (GameController.renderColorObject);
		GameController.globalGLDraw ();
		GL.End ();
		
		
		
		// Removing the roll before the second flame is positioned keeps the tilt from being
		// applied twice.
		GameController.rotation.eulerAngles = new Vector3 (GameController.rotation.eulerAngles.x, GameController.rotation.eulerAngles.y, GameController.rotation.eulerAngles.z-shiftFactor);
		
		
		// Second flame offset, added onto the first flame's translate. It is mostly 0.7 to 0.72 in
		// x and 0 in y, and 0.8 to 0.81 in x for car 7.
		switch (GameController.gameInstance.carIndex) {
			
		// Car 0 example continued, lane 3: (-0.028, -0.9) plus (0.7, 0.02) puts the second flame
		// at (0.672, -0.88).
		case 0: //Maruti 800 
			
			switch ((laneChangeLane <= 0) ? lane : prevLane) {
			case -3:
				GameController.addTranslate (0.7f, -0.05f, 0);
				break;
			case -1:
				GameController.addTranslate (0.7f, -0f, 0);
				break;
				
			case 1:
				GameController.addTranslate (0.72f, -0f, 0);
				break;
				
			case 3:
				GameController.addTranslate (0.7f, 0.02f, 0);
				break;
			}
			
			break;
			
			
		case 1: //superemo
			switch ((laneChangeLane <= 0) ? lane : prevLane) {
			case -3:
				GameController.addTranslate (0.7f, -0, 0);
				break;
			case -1:
				GameController.addTranslate (0.7f, -0, 0);
				break;
				
			case 1:
				GameController.addTranslate (0.72f, -0, 0);
				break;
				
			case 3:
				GameController.addTranslate (0.7f, -000, 0);
				break;
			}
			break;
			
		case 2: //ricktruck
			switch ((laneChangeLane <= 0) ? lane : prevLane) {
			case -3:
				GameController.addTranslate (0.7f, -0, 0);
				break;
			case -1:
				GameController.addTranslate (0.68f, -0, 0);
				break;
				
			case 1:
				GameController.addTranslate (0.71f, -0, 0);
				break;
				
			case 3:
				GameController.addTranslate (0.7f, -0, 0);
				break;
			}
			break;
			
		case 3: //fiat
			switch ((laneChangeLane <= 0) ? lane : prevLane) {
			case -3:
				GameController.addTranslate (0.7f, -0, 0);
				break;
			case -1:
				GameController.addTranslate (0.71f, -0, 0);
				break;
				
			case 1:
				GameController.addTranslate (0.7f, -000, 0);
				break;
				
			case 3:
				GameController.addTranslate (0.7f, -0, 0);
				break;
			}
			break;
			
		case 4: //Electra
			switch ((laneChangeLane <= 0) ? lane : prevLane) {
			case -3:
				GameController.addTranslate (0.7f, -0, 0);
				break;
			case -1:
				GameController.addTranslate (0.7f, -0, 0);
				break;
				
			case 1:
				GameController.addTranslate (0.71f, -0, 0);
				break;
				
			case 3:
				GameController.addTranslate (0.7f, -000, 0);
				break;
			}
			break;
			
		// Car 5 uses 0.71 in every lane, just as cars 8 and 11 use 0.7 in every lane.
		case 5: //Chevrolet
			switch ((laneChangeLane <= 0) ? lane : prevLane) {
			case -3:
				GameController.addTranslate (0.71f, -0, 0);
				break;
			case -1:
				GameController.addTranslate (0.71f, -0, 0);
				break;
				
			case 1:
				GameController.addTranslate (0.71f, -0, 0);
				break;
				
			case 3:
				GameController.addTranslate (0.71f, -0, 0);
				break;
			}
			break;
			
		case 6: //Toyota
			switch ((laneChangeLane <= 0) ? lane : prevLane) {
			case -3:
				GameController.addTranslate (0.7f, -0, 0);
				break;
			case -1:
				GameController.addTranslate (0.68f, -0, 0);
				break;
				
			case 1:
				GameController.addTranslate (0.71f, -000, 0);
				break;
				
			case 3:
				GameController.addTranslate (0.7f, -0, 0);
				break;
			}
			break;
			
		case 7: //swift
			switch ((laneChangeLane <= 0) ? lane : prevLane) {
			case -3:
				GameController.addTranslate (0.81f, -0, 0);
				break;
			case -1:
				GameController.addTranslate (0.81f, -0, 0);
				break;
				
			case 1:
				GameController.addTranslate (0.8f, -0, 0);
				break;
				
			case 3:
				GameController.addTranslate (0.81f, -0, 0);
				break;
			}
			break;
			
		case 8: //tata
			switch ((laneChangeLane <= 0) ? lane : prevLane) {
			case -3:
				GameController.addTranslate (0.7f, -0, 0);
				break;
			case -1:
				GameController.addTranslate (0.7f, -0, 0);
				break;
				
			case 1:
				GameController.addTranslate (0.7f, -0, 0);
				break;
				
			case 3:
				GameController.addTranslate (0.7f, -0, 0);
				break;
			}
			break;
			
		case 9: //lancer
			switch ((laneChangeLane <= 0) ? lane : prevLane) {
			case -3:
				GameController.addTranslate (0.71f, -0, 0);
				break;
			case -1:
				GameController.addTranslate (0.72f, -0, 0);
				break;
				
			case 1:
				GameController.addTranslate (0.7f, -0, 0);
				break;
				
			case 3:
				GameController.addTranslate (0.72f, -0, 0);
				break;
			}
			break;
			
		case 10: //hummer
			switch ((laneChangeLane <= 0) ? lane : prevLane) {
			case -3:
				GameController.addTranslate (0.7f, -0, 0);
				break;
			case -1:
				GameController.addTranslate (0.7f, -0, 0);
				break;
				
			case 1:
				GameController.addTranslate (0.71f, -0, 0);
				break;
				
			case 3:
				GameController.addTranslate (0.7f, -0, 0);
				break;
			}
			break;
			
		case 11: //corvette
			switch ((laneChangeLane <= 0) ? lane : prevLane) {
			case -3:
				GameController.addTranslate (0.7f, -0, 0);
				break;
			case -1:
				GameController.addTranslate (0.7f, -0, 0);
				break;
				
			case 1:
				GameController.addTranslate (0.7f, -0, 0);
				break;
				
			case 3:
				GameController.addTranslate (0.7f, -0, 0);
				break;
			}
			break;
		}
		
		// The translate has changed, so the world offset must be recomputed before the second
		// flame's matrix is built.
		Cx = GameController.translateVector.x * GameController.CosOfRotatedAngle + GameController.translateVector.z * GameController.SineOfRotatedAngle;
		Cz = GameController.translateVector.z * GameController.CosOfRotatedAngle + GameController.translateVector.x * GameController.SineOfRotatedAngle;
		GameController.rotation.eulerAngles = new Vector3 (GameController.rotation.eulerAngles.x, GameController.rotation.eulerAngles.y, GameController.rotation.eulerAngles.z+shiftFactor);
		
		if ((jumpCounter > 28 && jumpCounter < 34) || (jumpCounter > 40 && jumpCounter < 46) || (jumpCounter > 52 && jumpCounter < 58))
		{
			Matrix4x4 matrix2 = Matrix4x4.TRS (new Vector3 (m_centre [0] + Cx, m_centre [1] - 0.04f + GameController.translateVector.y, m_centre [2] + Cz), GameController.rotation, GameController.scaleVector);
			GL.MultMatrix (matrix2);
			if (jumpCounter >= 64) {
				jumpCounter = 0;
			}
		}
		else
		{
			Matrix4x4 matrix2 = Matrix4x4.TRS (new Vector3 (m_centre [0] + Cx,m_centre [1]+ GameController.translateVector.y,m_centre [2] + Cz), GameController.rotation, GameController.scaleVector);
			GL.MultMatrix (matrix2);
			
			
			
		}
		
		GL.Begin (GL.TRIANGLE_STRIP);
		GL.Color (GameController.renderColorObject);
		GameController.globalGLDraw ();
		GL.End ();
		
		// Leaves the rotation as it was before the roll, ready for the effects that Render draws
		// next.
		GameController.rotation.eulerAngles = new Vector3 (GameController.rotation.eulerAngles.x, GameController.rotation.eulerAngles.y, GameController.rotation.eulerAngles.z-shiftFactor);
		
		
	}
	
	/// <summary>
	/// Draws three tyre sprites and then advances tyreMotion once. It picks the texture row and
	/// frame by lane and places each tyre relative to the previous one, using per-car offsets.
	/// Render calls it with the lane nudge and hop offset already in the translate. The translate,
	/// scale and rotation it leaves behind are all cleared or overwritten by Render before the body
	/// is drawn.
	/// </summary>
	public void RenderTyres ()
	{
		// The tyre quad is 0.2 wide and 0.4 tall, the same size as a flame.
		GameController.setVerticess (-0.1f, -0.2f, 0, 0.1f, -0.2f, 0, -0.1f, +0.2f, 0, 0.1f, 0.2f, 0);
		GameController.addTranslate (0.1f, -0.2f, 0);			//adjust y top-left
		RenderingEngine.rdrEngine.setMaterialPass (5);
		
		// Tyre-specific lane nudge, added onto the body nudge and hop shift already in the
		// translate.
		switch ((laneChangeLane <= 0) ? lane : prevLane) {
		case -3:
			GameController.addTranslate (-0.18f, -0.16f, 0);
			break;
		case -1:
			GameController.addTranslate (-0.015f, -0.1f, 0);
			break;
		case 1:
			GameController.addTranslate (0.03f, -0.1f, 0);
			break;
		case 3:
			GameController.addTranslate (-0.22f, -0.16f, 0);
			break;
		}
		
		// Offsets inside the loop add up. Tyre 1 is placed relative to tyre 0, and tyre 2 relative
		// to tyre 1; tyre 2 is also shrunk to three quarters with multiplyScale, which stays in
		// effect until Render resets the scale.
		for (int i = 0; i < 3; i++)		//3 tyres
		{
			// Reset for each tyre. With a car index outside 0 to 11, or a lane outside -3, -1, 1
			// and 3, they stay 0. The texture window then collapses to a point and no per-tyre
			// offset is added.
			float tWidth = 0;
			float Twidth1 = 0;
			float Theight1 = 0;
			float Theight2 = 0;
			//---------------------//
			
			switch (GameController.gameInstance.carIndex) {
				
			// Worked example for car 0 in lane 3 with no hop active. The translate starts at (0.1,
			// -0.2), and the lane nudge (-0.22, -0.16) brings it to (-0.12, -0.36). Tyre 0 adds
			// (-0.35, 0.1) to reach (-0.47, -0.26), tyre 1 adds 1.03 to reach (0.56, -0.26), and
			// tyre 2 moves back to (-0.72, 0.45) at three-quarter size.
			case 0: //Maruti 800	
				switch ((laneChangeLane <= 0) ? lane : prevLane) {
				// Lanes 3 and -1 share the texture row from 37 to 85 with frames 34 pixels wide.
				// Lanes 1 and -3 use the row from 108 to 156 with frames 30 pixels wide.
				case 3:
					Theight1 = 85;
					Theight2 = 37;
					
					// tyreMotion % 6 steps through three frames, each shown for two calls: values
					// 0 and 1 take u 56 to 90, 2 and 3 take 111 to 145, and 4 and 5 take 166 to
					// 200.
					switch (tyreMotion % 6) {
					case 0:
					case 1:
						tWidth = 56;
						Twidth1 = 90;
						break;
					case 2:
					case 3:
						tWidth = 111;
						Twidth1 = 145;
						break;
					case 4:
					case 5:
						tWidth = 166;
						Twidth1 = 200;
						break;
					}
					switch (i) {
						case 0:
						GameController.addTranslate (-0.35f, 0.1f, 0);
						break;
						
						case 1:
						GameController.addTranslate (1.03f, 0, 0);
						break;
						case 2:
						GameController.addTranslate (-1.28f, 0.71f, 0);			GameController.multiplyScale(0.75f,0.75f,1);
						break;
						
					}
					break;
					
				// Car 0 in lane 1: the body nudge -0.05 and the tyre base give (0.08, -0.3). The
				// tyres then land at (-0.68, -0.25), (0.475, -0.25) and, scaled, (-0.705, 0.4).
				case 1:
					
					switch (tyreMotion % 6) {
					case 0:
					case 1:
						tWidth = 58;
						Twidth1 = 88;
						break;
					case 2:
					case 3:
						tWidth = 113;
						Twidth1 = 143;
						break;
					case 4:
					case 5:
						tWidth = 168;
						Twidth1 = 198;
						break;
					}
					Theight1 = 156;
					Theight2 = 108;
					switch (i) {
						case 0:
						GameController.addTranslate (-0.76f, 0.05f, 0);
						break;
						
						case 1:
						GameController.addTranslate (1.155f, 0, 0);
						break;
						
						case 2:
						GameController.addTranslate (-1.18f, 0.65f, 0); GameController.multiplyScale(0.75f,0.75f,1);
						break;
						
					}
					break;
				// In the left lanes tyre 2 steps only 0.04 in x, where the right lanes move it
				// back by more than 1.1.
				case -1:

					switch (i) {
					case 0:
						GameController.addTranslate (-0.561f, 0.11f, 0);
						break;

					case 1:
						GameController.addTranslate (1.11f, -0.07f, 0);
						break;
						
					case 2:
						GameController.addTranslate (0.04f, 0.66f, 0); GameController.multiplyScale(0.75f,0.75f,1);
						break;
						
					}
					Theight1 = 85;
					Theight2 = 37;
					switch (tyreMotion % 6) {
					case 0:
					case 1:
						tWidth = 56;
						Twidth1 = 90;
						break;
					case 2:
					case 3:
						tWidth = 111;
						Twidth1 = 145;
						break;
					case 4:
					case 5:
						tWidth = 166;
						Twidth1 = 200;
						break;
					}
					// The mirrored yaw set here is read when the matrix is built after the switch.
					// It is cleared at the end of each tyre, so it is set again for every tyre.
					GameController.rotation.eulerAngles = new Vector3 (0, -  GameController.gameInstance.currentRotatedAngle+180,(GameController.gameInstance.bombBlast != null)?velocity [1] * 90:0);
					break;
				case -3:
					switch (i) {
					case 0:
						GameController.addTranslate (-0.48f, 0.1f, 0);
						break;

					case 1:
						GameController.addTranslate (1.04f, -0.01f, 0);
						break;
						
					case 2:
						GameController.addTranslate (0.24f, 0.72f, 0); GameController.multiplyScale(0.75f,0.75f,1);
						break;
						
					}
					
					switch (tyreMotion % 6) {
					case 0:
					case 1:
						tWidth = 58;
						Twidth1 = 88;
						break;
					case 2:
					case 3:
						tWidth = 113;
						Twidth1 = 143;
						break;
					case 4:
					case 5:
						tWidth = 168;
						Twidth1 = 198;
						break;
					}
					Theight1 = 156;
					Theight2 = 108;
					GameController.rotation.eulerAngles = new Vector3 (0, -  GameController.gameInstance.currentRotatedAngle+180,(GameController.gameInstance.bombBlast != null)?velocity [1] * 90:0);
					break;
					
					
				}
				
				
				
				
				break;
				
				//-----------------------------//
			case 1: //supercolo
				// Every car uses the same texture rows and frames for a given lane; only the tyre
				// placement differs. For example, car 1 in lane 3 moves tyre 2 by (-1.35, 0.55)
				// where car 0 uses (-1.28, 0.71).
				switch ((laneChangeLane <= 0) ? lane : prevLane) {
				case 3:
					Theight1 = 85;
					Theight2 = 37;
					switch (tyreMotion % 6) {
					case 0:
					case 1:
						tWidth = 56;
						Twidth1 = 90;
						break;
					case 2:
					case 3:
						tWidth = 111;
						Twidth1 = 145;
						break;
					case 4:
					case 5:
						tWidth = 166;
						Twidth1 = 200;
						break;
					}
					switch (i) {
						case 0:
						GameController.addTranslate (-0.42f, 0.1f, 0);
						break;
						
						case 1:
						GameController.addTranslate (1.13f, 0, 0);
						break;
						
						case 2:
						GameController.addTranslate (-1.35f, 0.55f, 0);GameController.multiplyScale(0.75f,0.75f,1);
						break;
						
					}
					break;
					
				case 1:
					
					switch (tyreMotion % 6) {
					case 0:
					case 1:
						tWidth = 58;
						Twidth1 = 88;
						break;
					case 2:
					case 3:
						tWidth = 113;
						Twidth1 = 143;
						break;
					case 4:
					case 5:
						tWidth = 168;
						Twidth1 = 198;
						break;
					}
					Theight1 = 156;
					Theight2 = 108;
					switch (i) {
						case 0:
						GameController.addTranslate (-0.715f, 0.01f, 0);
						break;
						
						case 1:
						GameController.addTranslate (1.155f, 0, 0);
						break;
						
						case 2:
						GameController.addTranslate (-1.18f, 0.6f, 0); GameController.multiplyScale(0.75f,0.75f,1);
						break;
						
					}
					break;
				case -1:
					switch (i) {
					case 0:
						GameController.addTranslate (-0.61f, 0.06f, 0);
						break;

					case 1:
						GameController.addTranslate (1.11f, -0.07f, 0);
						break;
						
					case 2:
						GameController.addTranslate (0.03f, 0.61f, 0); GameController.multiplyScale(0.75f,0.75f,1);
						break;
						
					}
					Theight1 = 85;
					Theight2 = 37;
					switch (tyreMotion % 6) {
					case 0:
					case 1:
						tWidth = 56;
						Twidth1 = 90;
						break;
					case 2:
					case 3:
						tWidth = 111;
						Twidth1 = 145;
						break;
					case 4:
					case 5:
						tWidth = 166;
						Twidth1 = 200;
						break;
					}
					GameController.rotation.eulerAngles = new Vector3 (0, -  GameController.gameInstance.currentRotatedAngle + 180,(GameController.gameInstance.bombBlast != null)?velocity [1] * 90:0);
					break;
				case -3:
					switch (i) {
						case 0:
						GameController.addTranslate (-0.42f, 0.1f, 0);
						break;
						
						case 1:
						GameController.addTranslate (1.04f, -0.01f, 0);
						break;
						
						case 2:
						GameController.addTranslate (0.223f, 0.55f, 0); GameController.multiplyScale(0.75f,0.75f,1);
						break;
						
					}
					
					switch (tyreMotion % 6) {
					case 0:
					case 1:
						tWidth = 58;
						Twidth1 = 88;
						break;
					case 2:
					case 3:
						tWidth = 113;
						Twidth1 = 143;
						break;
					case 4:
					case 5:
						tWidth = 168;
						Twidth1 = 198;
						break;
					}
					Theight1 = 156;
					Theight2 = 108;
					GameController.rotation.eulerAngles = new Vector3 (0, -  GameController.gameInstance.currentRotatedAngle + 180,(GameController.gameInstance.bombBlast != null)?velocity [1] * 90:0);
					break;
					
				}
				
				
				break;
				//---------------------//
				
			case 2: //ricktruck
				
				// Car 2 in lane 3: from (-0.12, -0.36), tyre 0 lands at (-0.47, -0.23), tyre 1 at
				// (0.66, -0.23) and tyre 2 at (-0.69, 0.34).
				switch ((laneChangeLane <= 0) ? lane : prevLane) {
				case 3:
					Theight1 = 85;
					Theight2 = 37;
					
					switch (tyreMotion % 6) {
					case 0:
					case 1:
						tWidth = 56;
						Twidth1 = 90;
						break;
					case 2:
					case 3:
						tWidth = 111;
						Twidth1 = 145;
						break;
					case 4:
					case 5:
						tWidth = 166;
						Twidth1 = 200;
						break;
					}
					switch (i) {
						case 0:
						GameController.addTranslate (-0.35f, 0.13f, 0);
						break;
						
						case 1:
						GameController.addTranslate (1.13f, 0, 0);
						break;
						
						case 2:
						GameController.addTranslate (-1.35f, 0.57f, 0);GameController.multiplyScale(0.75f,0.75f,1);
						break;
						
					}
					break;
					
				case 1:
					
					switch (tyreMotion % 6) {
					case 0:
					case 1:
						tWidth = 58;
						Twidth1 = 88;
						break;
					case 2:
					case 3:
						tWidth = 113;
						Twidth1 = 143;
						break;
					case 4:
					case 5:
						tWidth = 168;
						Twidth1 = 198;
						break;
					}
					Theight1 = 156;
					Theight2 = 108;
					switch (i) {
						case 0:
						GameController.addTranslate (-0.7f, 0.06f, 0);
						break;
						
						case 1:
						GameController.addTranslate (1.155f, 0, 0);
						break;
						
						case 2:
						GameController.addTranslate (-1.18f, 0.61f, 0); GameController.multiplyScale(0.75f,0.75f,1);
						break;
						
					}
					break;
				case -1:
					switch (i) {
					case 0:
						GameController.addTranslate (-0.62f, 0.15f, 0);
						break;

					case 1:
						GameController.addTranslate (1.11f, -0.07f, 0);
						break;
						
					case 2:
						GameController.addTranslate (0.03f, 0.61f, 0); GameController.multiplyScale(0.75f,0.75f,1);
						break;
						
					}
					Theight1 = 85;
					Theight2 = 37;
					switch (tyreMotion % 6) {
					case 0:
					case 1:
						tWidth = 56;
						Twidth1 = 90;
						break;
					case 2:
					case 3:
						tWidth = 111;
						Twidth1 = 145;
						break;
					case 4:
					case 5:
						tWidth = 166;
						Twidth1 = 200;
						break;
					}
					GameController.rotation.eulerAngles = new Vector3 (0, -  GameController.gameInstance.currentRotatedAngle + 180,(GameController.gameInstance.bombBlast != null)?velocity [1] * 90:0);
					break;
				case -3:
					switch (i) {
						case 0:
						GameController.addTranslate (-0.5f, 0.14f, 0);
						break;
						
						case 1:
						GameController.addTranslate (1.04f, -0.01f, 0);
						break;
						
						case 2:
						GameController.addTranslate (0.223f, 0.57f, 0); GameController.multiplyScale(0.75f,0.75f,1);
						break;
						
					}
					
					switch (tyreMotion % 6) {
					case 0:
					case 1:
						tWidth = 58;
						Twidth1 = 88;
						break;
					case 2:
					case 3:
						tWidth = 113;
						Twidth1 = 143;
						break;
					case 4:
					case 5:
						tWidth = 168;
						Twidth1 = 198;
						break;
					}
					Theight1 = 156;
					Theight2 = 108;
					GameController.rotation.eulerAngles = new Vector3 (0, -GameController.gameInstance.currentRotatedAngle + 180,(GameController.gameInstance.bombBlast != null)?velocity [1] * 90:0);
					break;
					
				}
				
				
				
				break;
				//---------------------//
				
			case 3: //fiat
				
				// Car 3 in lane 1 moves tyre 0 by (-0.745, 0.015), so starting from (0.08, -0.3)
				// it sits at (-0.665, -0.285).
				switch ((laneChangeLane <= 0) ? lane : prevLane) {
				case 3:
					Theight1 = 85;
					Theight2 = 37;
					
					switch (tyreMotion % 6) {
					case 0:
					case 1:
						tWidth = 56;
						Twidth1 = 90;
						break;
					case 2:
					case 3:
						tWidth = 111;
						Twidth1 = 145;
						break;
					case 4:
					case 5:
						tWidth = 166;
						Twidth1 = 200;
						break;
					}
					switch (i) {
						case 0:
						GameController.addTranslate (-0.36f, 0.08f, 0);
						break;
						
						case 1:
						GameController.addTranslate (1.13f, 0, 0);
						break;
						
						case 2:
						GameController.addTranslate (-1.35f, 0.55f, 0);GameController.multiplyScale(0.75f,0.75f,1);
						break;
						
					}
					break;
					
				case 1:
					
					switch (tyreMotion % 6) {
					case 0:
					case 1:
						tWidth = 58;
						Twidth1 = 88;
						break;
					case 2:
					case 3:
						tWidth = 113;
						Twidth1 = 143;
						break;
					case 4:
					case 5:
						tWidth = 168;
						Twidth1 = 198;
						break;
					}
					Theight1 = 156;
					Theight2 = 108;
					switch (i) {
						case 0:
						GameController.addTranslate (-0.745f, 0.015f, 0);
						break;
						
						case 1:
						GameController.addTranslate (1.155f, 0, 0);
						break;
						case 2:
						GameController.addTranslate (-1.2f, 0.61f, 0); GameController.multiplyScale(0.75f,0.75f,1);
						break;
						
					}
					break;
				case -1:
					switch (i) {
					case 0:
						GameController.addTranslate (-0.57f, 0.08f, 0);
						break;

					case 1:
						GameController.addTranslate (1.11f, -0.07f, 0);
						break;
						
					case 2:
						GameController.addTranslate (0.03f, 0.6f, 0); GameController.multiplyScale(0.75f,0.75f,1);
						break;
						
					}
					Theight1 = 85;
					Theight2 = 37;
					switch (tyreMotion % 6) {
					case 0:
					case 1:
						tWidth = 56;
						Twidth1 = 90;
						break;
					case 2:
					case 3:
						tWidth = 111;
						Twidth1 = 145;
						break;
					case 4:
					case 5:
						tWidth = 166;
						Twidth1 = 200;
						break;
					}
					GameController.rotation.eulerAngles = new Vector3 (0, -  GameController.gameInstance.currentRotatedAngle + 180,(GameController.gameInstance.bombBlast != null)?velocity [1] * 90:0);
					break;
				case -3:
					switch (i) {
						case 0:
						GameController.addTranslate (-0.49f, 0.11f, 0);
						break;
						
						case 1:
						GameController.addTranslate (1.04f, -0.01f, 0);
						break;
						
						case 2:
						GameController.addTranslate (0.223f, 0.55f, 0); GameController.multiplyScale(0.75f,0.75f,1);
						break;
						
					}
					
					switch (tyreMotion % 6) {
					case 0:
					case 1:
						tWidth = 58;
						Twidth1 = 88;
						break;
					case 2:
					case 3:
						tWidth = 113;
						Twidth1 = 143;
						break;
					case 4:
					case 5:
						tWidth = 168;
						Twidth1 = 198;
						break;
					}
					Theight1 = 156;
					Theight2 = 108;
					GameController.rotation.eulerAngles = new Vector3 (0, -  GameController.gameInstance.currentRotatedAngle + 180,(GameController.gameInstance.bombBlast != null)?velocity [1] * 90:0);
					break;
					
				}
				
				
				break;
				//---------------------//
			case 4: //Electra
				
				// Car 4 in lane -1: the render nudge -0.1, the tyre base (0.1, -0.2) and the lane
				// nudge (-0.015, -0.1) give (-0.015, -0.3). Tyre 0 then reaches (-0.627, -0.18).
				switch ((laneChangeLane <= 0) ? lane : prevLane) {
				case 3:
					Theight1 = 85;
					Theight2 = 37;
					
					switch (tyreMotion % 6) {
					case 0:
					case 1:
						tWidth = 56;
						Twidth1 = 90;
						break;
					case 2:
					case 3:
						tWidth = 111;
						Twidth1 = 145;
						break;
					case 4:
					case 5:
						tWidth = 166;
						Twidth1 = 200;
						break;
					}
					switch (i) {
						case 0:
						GameController.addTranslate (-0.45f, 0.1f, 0);
						break;
						
						case 1:
						GameController.addTranslate (1.13f, 0, 0);
						break;
						
						case 2:
						GameController.addTranslate (-1.35f, 0.54f, 0);GameController.multiplyScale(0.75f,0.75f,1);
						break;
						
					}
					break;
					
				case 1:
					
					switch (tyreMotion % 6) {
					case 0:
					case 1:
						tWidth = 58;
						Twidth1 = 88;
						break;
					case 2:
					case 3:
						tWidth = 113;
						Twidth1 = 143;
						break;
					case 4:
					case 5:
						tWidth = 168;
						Twidth1 = 198;
						break;
					}
					Theight1 = 156;
					Theight2 = 108;
					switch (i) {
						case 0:
						GameController.addTranslate (-0.71f, 0, 0);
						break;
						
						case 1:
						GameController.addTranslate (1.155f, 0, 0);
						break;
						
						case 2:
						GameController.addTranslate (-1.18f, 0.57f, 0); GameController.multiplyScale(0.75f,0.75f,1);
						break;
						
					}
					break;
				case -1:
					switch (i) {
					case 0:
						GameController.addTranslate (-0.612f, 0.12f, 0);
						break;

					case 1:
						GameController.addTranslate (1.11f, -0.07f, 0);
						break;
						
					case 2:
						GameController.addTranslate (0.03f, 0.5f, 0); GameController.multiplyScale(0.75f,0.75f,1);
						break;
						
					}Theight1 = 85;
					Theight2 = 37;
					switch (tyreMotion % 6) {
					case 0:
					case 1:
						tWidth = 56;
						Twidth1 = 90;
						break;
					case 2:
					case 3:
						tWidth = 111;
						Twidth1 = 145;
						break;
					case 4:
					case 5:
						tWidth = 166;
						Twidth1 = 200;
						break;
					}
					GameController.rotation.eulerAngles = new Vector3 (0, -  GameController.gameInstance.currentRotatedAngle+180,(GameController.gameInstance.bombBlast != null)?velocity [1] * 90:0);
					break;
				case -3:
					switch (i) {
						case 0:
						GameController.addTranslate (-0.41f, 0.1f, 0);
						break;
						
						case 1:
						GameController.addTranslate (1.04f, -0.01f, 0);
						break;
						
						case 2:
						GameController.addTranslate (0.223f, 0.55f, 0); GameController.multiplyScale(0.75f,0.75f,1);
						break;
						
					}
					
					switch (tyreMotion % 6) {
					case 0:
					case 1:
						tWidth = 58;
						Twidth1 = 88;
						break;
					case 2:
					case 3:
						tWidth = 113;
						Twidth1 = 143;
						break;
					case 4:
					case 5:
						tWidth = 168;
						Twidth1 = 198;
						break;
					}
					Theight1 = 156;
					Theight2 = 108;
					GameController.rotation.eulerAngles = new Vector3 (0, -  GameController.gameInstance.currentRotatedAngle+180,(GameController.gameInstance.bombBlast != null)?velocity [1] * 90:0);
					break;
					
				}
				
				
				
				
				break;
				//---------------------//
			case 5: //Chevrolet
				
				// Car 5 places its tyres lower than most cars. In lane 3, tyre 0 moves by (-0.37,
				// -0.11) and tyre 1 drops a further 0.05, while tyre 2 steps back 1.5 and rises
				// 0.84.
				switch ((laneChangeLane <= 0) ? lane : prevLane) {
				case 3:
					Theight1 = 85;
					Theight2 = 37;
					
					switch (tyreMotion % 6) {
					case 0:
					case 1:
						tWidth = 56;
						Twidth1 = 90;
						break;
					case 2:
					case 3:
						tWidth = 111;
						Twidth1 = 145;
						break;
					case 4:
					case 5:
						tWidth = 166;
						Twidth1 = 200;
						break;
					}
					switch (i) {
						case 0:
						GameController.addTranslate (-0.37f, -0.11f, 0);
						break;
						
						case 1:
						GameController.addTranslate (1.18f, -0.05f, 0);
						break;
						
						case 2:
						GameController.addTranslate (-1.5f, 0.84f, 0); GameController.multiplyScale(0.75f,0.75f,1);
						break;
						
					}
					break;
					
				case 1:
					
					switch (tyreMotion % 6) {
					case 0:
					case 1:
						tWidth = 58;
						Twidth1 = 88;
						break;
					case 2:
					case 3:
						tWidth = 113;
						Twidth1 = 143;
						break;
					case 4:
					case 5:
						tWidth = 168;
						Twidth1 = 198;
						break;
					}
					Theight1 = 156;
					Theight2 = 108;
					switch (i) {
						case 0:
						GameController.addTranslate (-0.72f, -0.125f, 0);
						break;
						
						case 1:
						GameController.addTranslate (1.155f, -0.08f, 0);
						break;
						
						case 2:
						GameController.addTranslate (-1.2f, 0.92f, 0);GameController.multiplyScale(0.75f,0.75f,1);
						break;
						
					}
					break;
				case -1:
					switch (i) {
					case 0:
						GameController.addTranslate (-0.62f, -0.22f, 0);
						break;

					case 1:
						GameController.addTranslate (1.14f, 0.11f, 0);
						break;
						
					case 2:
						GameController.addTranslate (0.045f, 0.82f, 0); GameController.multiplyScale(0.75f,0.75f,1);
						break;
						
					}
					Theight1 = 85;
					Theight2 = 37;
					switch (tyreMotion % 6) {
					case 0:
					case 1:
						tWidth = 56;
						Twidth1 = 90;
						break;
					case 2:
					case 3:
						tWidth = 111;
						Twidth1 = 145;
						break;
					case 4:
					case 5:
						tWidth = 166;
						Twidth1 = 200;
						break;
					}
					
					GameController.rotation.eulerAngles = new Vector3 (0, -  GameController.gameInstance.currentRotatedAngle+180,(GameController.gameInstance.bombBlast != null)?velocity [1] * 90:0);
					break;
				case -3:
					switch (i) {
						case 0:
						GameController.addTranslate (-0.59f, -0.16f, 0);
						break;
						
						case 1:
						GameController.addTranslate (1.14f, 0.03f, 0);
						break;
						
						case 2:
						GameController.addTranslate (0.33f, 0.82f, 0); GameController.multiplyScale(0.75f,0.75f,1);
						break;
						
					}
					
					switch (tyreMotion % 6) {
					case 0:
					case 1:
						tWidth = 58;
						Twidth1 = 88;
						break;
					case 2:
					case 3:
						tWidth = 113;
						Twidth1 = 143;
						break;
					case 4:
					case 5:
						tWidth = 168;
						Twidth1 = 198;
						break;
					}
					Theight1 = 156;
					Theight2 = 108;
					GameController.rotation.eulerAngles = new Vector3 (0, -  GameController.gameInstance.currentRotatedAngle+180,(GameController.gameInstance.bombBlast != null)?velocity [1] * 90:0);
					break;
					
				}
				
				
				
				
				break;
				//---------------------//
				
			case 6: //Toyota
				
				// Car 6 in lane -3: the base is (-0.05 + 0.1 - 0.18, -0.2 - 0.16) = (-0.13,
				// -0.36), and tyre 0 adds (-0.48, 0.14) to reach (-0.61, -0.22).
				switch ((laneChangeLane <= 0) ? lane : prevLane) {
				case 3:
					Theight1 = 85;
					Theight2 = 37;
					
					switch (tyreMotion % 6) {
					case 0:
					case 1:
						tWidth = 56;
						Twidth1 = 90;
						break;
					case 2:
					case 3:
						tWidth = 111;
						Twidth1 = 145;
						break;
					case 4:
					case 5:
						tWidth = 166;
						Twidth1 = 200;
						break;
					}
					switch (i) {
						case 0:
						GameController.addTranslate (-0.38f, 0.13f, 0);
						break;
						
						case 1:
						GameController.addTranslate (1.13f, 0, 0);
						break;
						
						case 2:
						GameController.addTranslate (-1.35f, 0.57f, 0);GameController.multiplyScale(0.75f,0.75f,1);
						break;
						
					}
					break;
					
				case 1:
					
					switch (tyreMotion % 6) {
					case 0:
					case 1:
						tWidth = 58;
						Twidth1 = 88;
						break;
					case 2:
					case 3:
						tWidth = 113;
						Twidth1 = 143;
						break;
					case 4:
					case 5:
						tWidth = 168;
						Twidth1 = 198;
						break;
					}
					Theight1 = 156;
					Theight2 = 108;
					switch (i) {
						case 0:
						GameController.addTranslate (-0.68f, 0.06f, 0);
						break;
						
						case 1:
						GameController.addTranslate (1.155f, 0, 0);
						break;
						
						case 2:
						GameController.addTranslate (-1.18f, 0.61f, 0); GameController.multiplyScale(0.75f,0.75f,1);
						break;
						
					}
					break;
				case -1:
					switch (i) {
					case 0:
						GameController.addTranslate (-0.63f, 0.15f, 0);
						break;

					case 1:
						GameController.addTranslate (1.11f, -0.07f, 0);
						break;
						
					case 2:
						GameController.addTranslate (0.023f, 0.61f, 0); GameController.multiplyScale(0.75f,0.75f,1);
						break;
						
					}
					Theight1 = 85;
					Theight2 = 37;
					switch (tyreMotion % 6) {
					case 0:
					case 1:
						tWidth = 56;
						Twidth1 = 90;
						break;
					case 2:
					case 3:
						tWidth = 111;
						Twidth1 = 145;
						break;
					case 4:
					case 5:
						tWidth = 166;
						Twidth1 = 200;
						break;
					}
					GameController.rotation.eulerAngles = new Vector3 (0, -  GameController.gameInstance.currentRotatedAngle+180,(GameController.gameInstance.bombBlast != null)?velocity [1] * 90:0);
					break;
				case -3:
					switch (i) {
						case 0:
						GameController.addTranslate (-0.48f, 0.14f, 0);
						break;
						
						case 1:
						GameController.addTranslate (1.04f, -0.01f, 0);
						break;
						
						case 2:
						GameController.addTranslate (0.223f, 0.57f, 0); GameController.multiplyScale(0.75f,0.75f,1);
						break;
						
					}
					
					switch (tyreMotion % 6) {
					case 0:
					case 1:
						tWidth = 58;
						Twidth1 = 88;
						break;
					case 2:
					case 3:
						tWidth = 113;
						Twidth1 = 143;
						break;
					case 4:
					case 5:
						tWidth = 168;
						Twidth1 = 198;
						break;
					}
					Theight1 = 156;
					Theight2 = 108;
					GameController.rotation.eulerAngles = new Vector3 (0, -  GameController.gameInstance.currentRotatedAngle+180,(GameController.gameInstance.bombBlast != null)?velocity [1] * 90:0);
					break;
					
				}
				
				
				
				
				break;
				//---------------------//
			case 7: //swift
				// Cars 5, 7 and 11 raise tyre 2 by 0.8 to 0.94, where the other cars use 0.5 to
				// 0.72.
				switch ((laneChangeLane <= 0) ? lane : prevLane) {
				case 3:
					Theight1 = 85;
					Theight2 = 37;
					
					switch (tyreMotion % 6) {
					case 0:
					case 1:
						tWidth = 56;
						Twidth1 = 90;
						break;
					case 2:
					case 3:
						tWidth = 111;
						Twidth1 = 145;
						break;
					case 4:
					case 5:
						tWidth = 166;
						Twidth1 = 200;
						break;
					}
					switch (i) {
						case 0:
						GameController.addTranslate (-0.385f, -0.152f, 0);
						break;
						
						case 1:
						GameController.addTranslate (1.17f, -0.01f, 0);
						break;
						
						case 2:
						GameController.addTranslate (-1.49f, 0.83f, 0);GameController.multiplyScale(0.75f,0.75f,1);
						break;
						
					}
					break;
					
				case 1:
					
					switch (tyreMotion % 6) {
					case 0:
					case 1:
						tWidth = 58;
						Twidth1 = 88;
						break;
					case 2:
					case 3:
						tWidth = 113;
						Twidth1 = 143;
						break;
					case 4:
					case 5:
						tWidth = 168;
						Twidth1 = 198;
						break;
					}
					Theight1 = 156;
					Theight2 = 108;
					switch (i) {
						case 0:
						GameController.addTranslate (-0.74f, -0.135f, 0);
						break;
						
						case 1:
						GameController.addTranslate (1.155f, -0.1f, 0);
						break;
						
						case 2:
						GameController.addTranslate (-1.2f, 0.94f, 0);GameController.multiplyScale(0.75f,0.75f,1);
						break;
						
					}
					break;
				case -1:
					switch (i) {
					case 0:
						GameController.addTranslate (-0.62f, -0.23f, 0);
						break;

					case 1:
						GameController.addTranslate (1.16f, 0.1f, 0);
						break;
						
					case 2:
						GameController.addTranslate (0.035f, 0.83f, 0);GameController.multiplyScale(0.75f,0.75f,1);
						break;
						
					}
					Theight1 = 85;
					Theight2 = 37;
					switch (tyreMotion % 6) {
					case 0:
					case 1:
						tWidth = 56;
						Twidth1 = 90;
						break;
					case 2:
					case 3:
						tWidth = 111;
						Twidth1 = 145;
						break;
					case 4:
					case 5:
						tWidth = 166;
						Twidth1 = 200;
						break;
					}
					GameController.rotation.eulerAngles = new Vector3 (0, -  GameController.gameInstance.currentRotatedAngle + 180,(GameController.gameInstance.bombBlast != null)?velocity [1] * 90:0);
					break;
				case -3:
					switch (i) {
						case 0:
						GameController.addTranslate (-0.52f, -0.21f, 0);
						break;
						
						case 1:
						GameController.addTranslate (1.08f, 0.05f, 0);
						break;
						
						case 2:
						GameController.addTranslate (0.33f, 0.82f, 0);GameController.multiplyScale(0.75f,0.75f,1);
						break;
						
					}
					
					switch (tyreMotion % 6) {
					case 0:
					case 1:
						tWidth = 58;
						Twidth1 = 88;
						break;
					case 2:
					case 3:
						tWidth = 113;
						Twidth1 = 143;
						break;
					case 4:
					case 5:
						tWidth = 168;
						Twidth1 = 198;
						break;
					}
					Theight1 = 156;
					Theight2 = 108;
					GameController.rotation.eulerAngles = new Vector3 (0, -  GameController.gameInstance.currentRotatedAngle + 180,(GameController.gameInstance.bombBlast != null)?velocity [1] * 90:0);
					break;
					
				}
				
				
				
				
				break;
				//---------------------//
				
			case 8: //tata
				
				// Car 8 in lane 3 uses exactly the same tyre steps as car 1 in lane 3.
				switch ((laneChangeLane <= 0) ? lane : prevLane) {
				case 3:
					Theight1 = 85;
					Theight2 = 37;
					
					switch (tyreMotion % 6) {
					case 0:
					case 1:
						tWidth = 56;
						Twidth1 = 90;
						break;
					case 2:
					case 3:
						tWidth = 111;
						Twidth1 = 145;
						break;
					case 4:
					case 5:
						tWidth = 166;
						Twidth1 = 200;
						break;
					}
					switch (i) {
						case 0:
						GameController.addTranslate (-0.42f, 0.1f, 0);
						break;
						
						case 1:
						GameController.addTranslate (1.13f, 0, 0);
						break;
						
						case 2:
						GameController.addTranslate (-1.35f, 0.55f, 0);GameController.multiplyScale(0.75f,0.75f,1);
						break;
						
					}
					break;
					
				case 1:
					
					switch (tyreMotion % 6) {
					case 0:
					case 1:
						tWidth = 58;
						Twidth1 = 88;
						break;
					case 2:
					case 3:
						tWidth = 113;
						Twidth1 = 143;
						break;
					case 4:
					case 5:
						tWidth = 168;
						Twidth1 = 198;
						break;
					}
					Theight1 = 156;
					Theight2 = 108;
					switch (i) {
						case 0:
						GameController.addTranslate (-0.708f, -0.01f, 0);
						break;
						
						case 1:
						GameController.addTranslate (1.155f, 0, 0);
						break;
						
						case 2:
						GameController.addTranslate (-1.18f, 0.59f, 0);GameController.multiplyScale(0.75f,0.75f,1);
						break;
						
					}
					break;
				case -1:
					switch (i) {
					case 0:
						GameController.addTranslate (-0.61f, 0.06f, 0);
						break;

					case 1:
						GameController.addTranslate (1.11f, -0.07f, 0);
						break;
						
					case 2:
						GameController.addTranslate (0.03f, 0.6f, 0);GameController.multiplyScale(0.75f,0.75f,1);
						break;
						
					}
					Theight1 = 85;
					Theight2 = 37;
					switch (tyreMotion % 6) {
					case 0:
					case 1:
						tWidth = 56;
						Twidth1 = 90;
						break;
					case 2:
					case 3:
						tWidth = 111;
						Twidth1 = 145;
						break;
					case 4:
					case 5:
						tWidth = 166;
						Twidth1 = 200;
						break;
					}
					GameController.rotation.eulerAngles = new Vector3 (0, -  GameController.gameInstance.currentRotatedAngle + 180,(GameController.gameInstance.bombBlast != null)?velocity [1] * 90:0);
					break;
				case -3:
					switch (i) {
						case 0:
						GameController.addTranslate (-0.44f, 0.1f, 0);
						break;
						
						case 1:
						GameController.addTranslate (1.04f, -0.01f, 0);
						break;
						
						case 2:
						GameController.addTranslate (0.223f, 0.55f, 0);GameController.multiplyScale(0.75f,0.75f,1);
						break;
						
					}
					
					switch (tyreMotion % 6) {
					case 0:
					case 1:
						tWidth = 58;
						Twidth1 = 88;
						break;
					case 2:
					case 3:
						tWidth = 113;
						Twidth1 = 143;
						break;
					case 4:
					case 5:
						tWidth = 168;
						Twidth1 = 198;
						break;
					}
					Theight1 = 156;
					Theight2 = 108;
					GameController.rotation.eulerAngles = new Vector3 (0, -  GameController.gameInstance.currentRotatedAngle + 180,(GameController.gameInstance.bombBlast != null)?velocity [1] * 90:0);
					break;
					
				}
				
				
				
				break;
				//---------------------//
				
			case 9: //lancer
				// Car 9 in lane -3 places tyre 1 only 0.955 after tyre 0, the shortest tyre
				// spacing of any car and lane.
				switch ((laneChangeLane <= 0) ? lane : prevLane) {
				case 3:
					Theight1 = 85;
					Theight2 = 37;
					
					switch (tyreMotion % 6) {
					case 0:
					case 1:
						tWidth = 56;
						Twidth1 = 90;
						break;
					case 2:
					case 3:
						tWidth = 111;
						Twidth1 = 145;
						break;
					case 4:
					case 5:
						tWidth = 166;
						Twidth1 = 200;
						break;
					}
					switch (i) {
						case 0:
						GameController.addTranslate (-0.35f, -0.06f, 0);
						break;
						
						case 1:
						GameController.addTranslate (1.13f, 0, 0);
						break;
						
						case 2:
						GameController.addTranslate (-1.38f, 0.6f, 0);GameController.multiplyScale(0.75f,0.75f,1);
						break;
						
					}
					break;
					
				case 1:
					
					switch (tyreMotion % 6) {
					case 0:
					case 1:
						tWidth = 58;
						Twidth1 = 88;
						break;
					case 2:
					case 3:
						tWidth = 113;
						Twidth1 = 143;
						break;
					case 4:
					case 5:
						tWidth = 168;
						Twidth1 = 198;
						break;
					}
					Theight1 = 156;
					Theight2 = 108;
					switch (i) {
						case 0:
						GameController.addTranslate (-0.7f, -0.04f, 0);
						break;
						
						case 1:
						GameController.addTranslate (1.155f, 0, 0);
						break;
						
						case 2:
						GameController.addTranslate (-1.2f, 0.57f, 0);GameController.multiplyScale(0.75f,0.75f,1);
						break;
						
					}
					break;
				case -1:
					switch (i) {
					case 0:
						GameController.addTranslate (-0.61f, 0.05f, 0);
						break;

					case 1:
						GameController.addTranslate (1.11f, -0.07f, 0);
						break;
						
					case 2:
						GameController.addTranslate (0.05f, 0.55f, 0);GameController.multiplyScale(0.75f,0.75f,1);
						break;
						
					}
					Theight1 = 85;
					Theight2 = 37;
					switch (tyreMotion % 6) {
					case 0:
					case 1:
						tWidth = 56;
						Twidth1 = 90;
						break;
					case 2:
					case 3:
						tWidth = 111;
						Twidth1 = 145;
						break;
					case 4:
					case 5:
						tWidth = 166;
						Twidth1 = 200;
						break;
					}
					GameController.rotation.eulerAngles = new Vector3 (0, -  GameController.gameInstance.currentRotatedAngle+180,(GameController.gameInstance.bombBlast != null)?velocity [1] * 90:0);
					break;
				case -3:
					switch (i) {
						case 0:
						GameController.addTranslate (-0.42f, -0.1f, 0);
						break;
						
						case 1:
						GameController.addTranslate (0.955f, 0.05f, 0);
						break;
						
						case 2:
						GameController.addTranslate (0.263f, 0.63f, 0);GameController.multiplyScale(0.75f,0.75f,1);
						break;
						
					}
					
					switch (tyreMotion % 6) {
					case 0:
					case 1:
						tWidth = 58;
						Twidth1 = 88;
						break;
					case 2:
					case 3:
						tWidth = 113;
						Twidth1 = 143;
						break;
					case 4:
					case 5:
						tWidth = 168;
						Twidth1 = 198;
						break;
					}
					Theight1 = 156;
					Theight2 = 108;
					GameController.rotation.eulerAngles = new Vector3 (0, -  GameController.gameInstance.currentRotatedAngle + 180,(GameController.gameInstance.bombBlast != null)?velocity [1] * 90:0);
					break;
					
				}
				
				
				
				
				break;
				//---------------------//
				
			case 10: //hummer
				
				// Car 10 in lane -1: from (-0.015, -0.3), tyre 0 lands at (-0.665, -0.24) and tyre
				// 1 at (0.445, -0.31).
				switch ((laneChangeLane <= 0) ? lane : prevLane) {
				case 3:
					Theight1 = 85;
					Theight2 = 37;
					
					switch (tyreMotion % 6) {
					case 0:
					case 1:
						tWidth = 56;
						Twidth1 = 90;
						break;
					case 2:
					case 3:
						tWidth = 111;
						Twidth1 = 145;
						break;
					case 4:
					case 5:
						tWidth = 166;
						Twidth1 = 200;
						break;
					}
					switch (i) {
						case 0:
						GameController.addTranslate (-0.36f, 0.06f, 0);
						break;
						
						case 1:
						GameController.addTranslate (1.13f, 0, 0);
						break;
						
						case 2:
						GameController.addTranslate (-1.32f, 0.59f, 0);GameController.multiplyScale(0.75f,0.75f,1);
						break;
						
					}
					break;
					
				case 1:
					
					switch (tyreMotion % 6) {
					case 0:
					case 1:
						tWidth = 58;
						Twidth1 = 88;
						break;
					case 2:
					case 3:
						tWidth = 113;
						Twidth1 = 143;
						break;
					case 4:
					case 5:
						tWidth = 168;
						Twidth1 = 198;
						break;
					}
					Theight1 = 156;
					Theight2 = 108;
					switch (i) {
						case 0:
						GameController.addTranslate (-0.68f, 0.01f, 0);
						break;
						
						case 1:
						GameController.addTranslate (1.155f, 0, 0);
						break;
						
						case 2:
						GameController.addTranslate (-1.22f, 0.61f, 0);GameController.multiplyScale(0.75f,0.75f,1);
						break;
						
					}
					break;
				case -1:
					switch (i) {
					case 0:
						GameController.addTranslate (-0.65f, 0.06f, 0);
						break;

					case 1:
						GameController.addTranslate (1.11f, -0.07f, 0);
						break;
						
					case 2:
						GameController.addTranslate (0.075f, 0.61f, 0);GameController.multiplyScale(0.75f,0.75f,1);
						break;
						
					}
					Theight1 = 85;
					Theight2 = 37;
					switch (tyreMotion % 6) {
					case 0:
					case 1:
						tWidth = 56;
						Twidth1 = 90;
						break;
					case 2:
					case 3:
						tWidth = 111;
						Twidth1 = 145;
						break;
					case 4:
					case 5:
						tWidth = 166;
						Twidth1 = 200;
						break;
					}
					GameController.rotation.eulerAngles = new Vector3 (0, -  GameController.gameInstance.currentRotatedAngle + 180,(GameController.gameInstance.bombBlast != null)?velocity [1] * 90:0);
					break;
				case -3:
					switch (i) {
						case 0:
						GameController.addTranslate (-0.49f, 0.1f, 0);
						break;
						
						case 1:
						GameController.addTranslate (1.04f, -0.01f, 0);
						break;
						
						case 2:
						GameController.addTranslate (0.203f, 0.55f, 0);GameController.multiplyScale(0.75f,0.75f,1);
						break;
						
					}
					
					switch (tyreMotion % 6) {
					case 0:
					case 1:
						tWidth = 58;
						Twidth1 = 88;
						break;
					case 2:
					case 3:
						tWidth = 113;
						Twidth1 = 143;
						break;
					case 4:
					case 5:
						tWidth = 168;
						Twidth1 = 198;
						break;
					}
					Theight1 = 156;
					Theight2 = 108;
					GameController.rotation.eulerAngles = new Vector3 (0, -  GameController.gameInstance.currentRotatedAngle + 180,(GameController.gameInstance.bombBlast != null)?velocity [1] * 90:0);
					break;
					
				}
				
				
				
				
				break;
				//---------------------//
				
			case 11: //corvette
				
				// Car 11 is already stretched 1.1 times in y by Render's scale, and the
				// three-quarter scale for tyre 2 is applied on top of that.
				switch ((laneChangeLane <= 0) ? lane : prevLane) {
				case 3:
										Theight1 = 85;
					Theight2 = 37;
					
					switch (tyreMotion % 6) {
					case 0:
					case 1:
						tWidth = 56;
						Twidth1 = 90;
						break;
					case 2:
					case 3:
						tWidth = 111;
						Twidth1 = 145;
						break;
					case 4:
					case 5:
						tWidth = 166;
						Twidth1 = 200;
						break;
					}
					switch (i) {
						case 0:
						GameController.addTranslate (-0.32f, -0.22f, 0);
						break;
						
						case 1:
						GameController.addTranslate (1.13f, 0, 0);
						break;
						
						case 2:
						GameController.addTranslate (-1.5f, 0.87f, 0);GameController.multiplyScale(0.75f,0.75f,1);
						break;
						
					}
					break;
					
				case 1:
					
					switch (tyreMotion % 6) {
					case 0:
					case 1:
						tWidth = 58;
						Twidth1 = 88;
						break;
					case 2:
					case 3:
						tWidth = 113;
						Twidth1 = 143;
						break;
					case 4:
					case 5:
						tWidth = 168;
						Twidth1 = 198;
						break;
					}
					Theight1 = 156;
					Theight2 = 108;
					switch (i) {
						case 0:
						GameController.addTranslate (-0.735f, -0.14f, 0);
						break;
						
						case 1:
						GameController.addTranslate (1.14f, -0.09f, 0);
						break;
						
						case 2:
						GameController.addTranslate (-1.185f, 0.86f, 0);GameController.multiplyScale(0.75f,0.75f,1);
						break;
						
					}
					break;
				case -1:
					switch (i) {
					case 0:
						GameController.addTranslate (-0.61f, -0.06f, 0);
						break;

					case 1:
						GameController.addTranslate (1.14f, -0.11f, 0);
						break;
						
					case 2:
						GameController.addTranslate (0.05f, 0.8f, 0);GameController.multiplyScale(0.75f,0.75f,1);
						break;
						
					}
					Theight1 = 85;
					Theight2 = 37;
					switch (tyreMotion % 6) {
					case 0:
					case 1:
						tWidth = 56;
						Twidth1 = 90;
						break;
					case 2:
					case 3:
						tWidth = 111;
						Twidth1 = 145;
						break;
					case 4:
					case 5:
						tWidth = 166;
						Twidth1 = 200;
						break;
					}
					GameController.rotation.eulerAngles = new Vector3 (0, -  GameController.gameInstance.currentRotatedAngle + 180,(GameController.gameInstance.bombBlast != null)?velocity [1] * 90:0);
					break;
				case -3:
					switch (i) {
						case 0:
						GameController.addTranslate (-0.57f, -0.19f, 0);
						break;
						
						case 1:
						GameController.addTranslate (1.08f, -0.03f, 0);
						break;
						
						case 2:
						GameController.addTranslate (0.376f, 0.9f, 0);GameController.multiplyScale(0.75f,0.75f,1);
						break;
						
					}
					
					switch (tyreMotion % 6) {
					case 0:
					case 1:
						tWidth = 58;
						Twidth1 = 88;
						break;
					case 2:
					case 3:
						tWidth = 113;
						Twidth1 = 143;
						break;
					case 4:
					case 5:
						tWidth = 168;
						Twidth1 = 198;
						break;
					}
					Theight1 = 156;
					Theight2 = 108;
					GameController.rotation.eulerAngles = new Vector3 (0, -  GameController.gameInstance.currentRotatedAngle + 180,(GameController.gameInstance.bombBlast != null)?velocity [1] * 90:0);
					break;
					
				}
				
				
				
				
				break;
				//---------------------//
				
				
				
				
			}
			
			
			
			// The bottom corners use Theight2 and the top corners Theight1, all divided by the
			// 256-pixel texture size. For example, lane 1 with tyreMotion 3 gives u 113/256 =
			// 0.441 to 143/256 = 0.559 and v 108/256 = 0.422 to 156/256 = 0.609.
			GameController.setTexCoords (tWidth / 256, Theight2 / 256, Twidth1 / 256, Theight2 / 256, tWidth / 256, Theight1 / 256, Twidth1 / 256, Theight1 / 256);
			
			// The world offset is recomputed for each tyre, because each tyre changed the
			// translate.
			float X1 = GameController.translateVector.x * GameController.CosOfRotatedAngle + GameController.translateVector.z * GameController.SineOfRotatedAngle;
			float Z1 = GameController.translateVector.z * GameController.CosOfRotatedAngle + GameController.translateVector.x * GameController.SineOfRotatedAngle;
			// Tyres have no dip windows; they follow the hop offset already in the translate
			// instead.
			Matrix4x4 TranslationMatrix = Matrix4x4.TRS (new Vector3 (m_centre [0] + X1, m_centre [1] + GameController.translateVector.y, m_centre [2] + Z1), GameController.rotation, GameController.scaleVector);
			GL.MultMatrix (TranslationMatrix);
			
			GL.Begin (GL.TRIANGLE_STRIP);
			GL.Color (GameController.renderColorObject);
			GameController.globalGLDraw ();
			GL.End ();
			// Resets the yaw, and with it any mirroring, after each tyre; the negative-lane cases
			// set it again on the next pass.
			GameController.rotation.eulerAngles = new Vector3 (0, -  GameController.gameInstance.currentRotatedAngle,(GameController.gameInstance.bombBlast != null)?velocity [1] * 90:0);
		}
		
		
		// tyreMotion wraps to the range 0 to 23, a multiple of both the % 8 flame cycle and the
		// % 6 tyre cycle that read from this one counter.
		tyreMotion++;
		tyreMotion %= 24;
		
	}
	
	
	
	/*
	 * Description:This method will update all the parameters of the hero i.e speed, roadindex, angle etc.
	 * 
	 */
	public void AdjustPositions ()		//Game Update
	{
		// Lane change easing. The count falls by one per update: at 2 the car is halfway, at 1 it
		// is about three quarters of the way (dividing by 1.33), and at 0 it snaps to the new
		// lane. Example from prevLane 1 to lane 3: offsets 2, then 1 + 2 / 1.33 = 2.50, then 3.
		// Counts of 3 or more leave the sideways position unchanged.
		if (laneChangeLane != 0) {
			laneChangeLane--;
			if (laneChangeLane == 0) {
				// Lane offsets lie along (cos a, sin a), which is perpendicular to the heading
				// (sin a, -cos a) used for forward motion. At angle 0, lane 3 is therefore
				// virtualPoint x + 3 with z unchanged.
				m_centre [0] =(float) ( GameController.gameInstance.virtualPoint [0] + lane * Math.Cos (Common.DEGREES_TO_RADIANS(GameController.gameInstance.currentRotatedAngle)));
				m_centre [2] =(float) ( GameController.gameInstance.virtualPoint [2] + lane * Math.Sin (Common.DEGREES_TO_RADIANS(GameController.gameInstance.currentRotatedAngle)));
				// From here on, Render chooses sprites by lane again.
				prevLane = lane;	
			} else if (laneChangeLane > 0 && laneChangeLane < 3) {
				// Both coordinates use the same fractional lane offset, so the car slides straight
				// sideways relative to the heading.
				m_centre [0] =(float) ( GameController.gameInstance.virtualPoint [0] + (prevLane + (lane - prevLane) / ((laneChangeLane == 2) ? 2 : 1.33)) * Math.Cos (Common.DEGREES_TO_RADIANS(GameController.gameInstance.currentRotatedAngle)));
				m_centre [2] =(float) ( GameController.gameInstance.virtualPoint [2] + (prevLane + (lane - prevLane) / ((laneChangeLane == 2) ? 2 : 1.33)) * Math.Sin (Common.DEGREES_TO_RADIANS(GameController.gameInstance.currentRotatedAngle)));
			}
		}
		//speed scaling on power


		
		if (GameController.gameInstance.powerType % 2 == 0 || GameController.gameInstance.powerType % 5 == 0 || GameController.gameInstance.headStartOn) {
			
			
			// Power wind-down. Once the power distance passes 500 * powerMultiplier / 10 - 100
			// (400 for a multiplier of 10), speed drops each update by a hundredth of (car speed +
			// 1 - oldSpeed) and stops at oldSpeed. A speed of car speed + 1 thus reaches oldSpeed
			// after 100 updates.
			if (GameController.gameInstance.powerCoveredDistance > 500f * Common.carlist [GameController.gameInstance.carIndex].powerMultiplier / 10 - 100) {
				if ((GameController.gameInstance.powerType % 2 == 0 || GameController.gameInstance.powerType % 5 == 0)) {
					speed -= (float)((Common.carlist [GameController.gameInstance.carIndex].speed + 1- oldSpeed) / 100);
					if (speed < oldSpeed) {
						speed = oldSpeed;
					}
				}
			}
			// Head-start wind-down uses the same step once the distance passes headStart - 100.
			// When a power is also active, both steps apply in the same update.
			if (GameController.gameInstance.powerCoveredDistance > Common.carlist [GameController.gameInstance.carIndex].headStart - 100 && GameController.gameInstance.headStartOn) {
				speed -= (float)((Common.carlist [GameController.gameInstance.carIndex].speed + 1 - oldSpeed) / 100);
				if (speed < oldSpeed) {
					speed = oldSpeed;
				}
			}
		} else {
			
			
			// Outside any power or head start, the car is drawn fully opaque.
			alpha = 1;
		}
		//speed update
		roadIndex = GameController.gameInstance.roadIndexOfHero;
		
		// Normal driving with no power or head start: speed recovers after a crash, accelerates,
		// and is capped by elapsed time.
		if (GameController.gameInstance.powerType % 2 != 0 && GameController.gameInstance.powerType % 5 != 0 && !GameController.gameInstance.headStartOn) {
			
			// maxSpeed only ever rises, and only in this branch.
			if(speed>maxSpeed)
			{
				maxSpeed=speed;
				
			}
			// After a crash resets speed to 0.6, this adds 0.008 per update until maxSpeed is
			// regained. A swipe down skips only this recovery step, not the acceleration below.
			if (speed < maxSpeed && !GameController.gameInstance.swipeDown) {
				speed += 0.008f;
				
				
			} else if (speed < (GameController.gameInstance.timeElapsed.TotalSeconds >= 30 ? (GameController.gameInstance.timeElapsed.TotalSeconds >= 60 ? (GameController.gameInstance.timeElapsed.TotalSeconds >= 90 ? (GameController.gameInstance.timeElapsed.TotalSeconds >= 120 ? (GameController.gameInstance.timeElapsed.TotalSeconds >= 180 ? (GameController.gameInstance.timeElapsed.TotalSeconds >= 240 ? Common.carlist [GameController.gameInstance.carIndex].speed + 0.3 : 
                         					Common.carlist [GameController.gameInstance.carIndex].speed + 0.2) : 
                         				Common.carlist [GameController.gameInstance.carIndex].speed + 0.1) : 
                         				Common.carlist [GameController.gameInstance.carIndex].speed) : 
                         				Common.carlist [GameController.gameInstance.carIndex].speed - 0.1) : 
                         				Common.carlist [GameController.gameInstance.carIndex].speed -0.3) : 
                         				Common.carlist [GameController.gameInstance.carIndex].speed - 0.5)) {
				// The cap, tested in the condition above and enforced below, is the car's base
				// speed plus a bonus by elapsed seconds: -0.5 before 30, -0.3 to 60, -0.1 to 90, 0
				// to 120, +0.1 to 180, +0.2 to 240 and +0.3 after that. Acceleration is acc plus 0
				// before 30 seconds, then 0.0005, 0.001 and 0.0015, and 0.002 from 120 seconds.
				// Example: base speed 1.0 at 45 seconds gives a cap of 0.7 and a step of acc +
				// 0.0005.
				speed += (float)((GameController.gameInstance.timeElapsed.TotalSeconds >= 30 ? (GameController.gameInstance.timeElapsed.TotalSeconds >= 60 ? (GameController.gameInstance.timeElapsed.TotalSeconds >= 90 ? (GameController.gameInstance.timeElapsed.TotalSeconds >= 120 ? Common.carlist [GameController.gameInstance.carIndex].acc + 0.002 : 
				                                                Common.carlist [GameController.gameInstance.carIndex].acc + 0.0015) : Common.carlist [GameController.gameInstance.carIndex].acc + 0.001) : Common.carlist [GameController.gameInstance.carIndex].acc + 0.0005) : Common.carlist [GameController.gameInstance.carIndex].acc));
			}
			
			// Clamps speed to the same time-based cap, so a recovery step or a finished power
			// cannot leave it above the cap.
			if (speed > (GameController.gameInstance.timeElapsed.TotalSeconds >= 30 ? (GameController.gameInstance.timeElapsed.TotalSeconds >= 60 ? (GameController.gameInstance.timeElapsed.TotalSeconds >= 90 ? (GameController.gameInstance.timeElapsed.TotalSeconds >= 120 ? (GameController.gameInstance.timeElapsed.TotalSeconds >= 180 ? (GameController.gameInstance.timeElapsed.TotalSeconds >= 240 ? Common.carlist [GameController.gameInstance.carIndex].speed + 0.3 : 
			                         					Common.carlist [GameController.gameInstance.carIndex].speed + 0.2) : 
			                         				Common.carlist [GameController.gameInstance.carIndex].speed + 0.1) : 
			                         				Common.carlist [GameController.gameInstance.carIndex].speed ) : 
			                         				Common.carlist [GameController.gameInstance.carIndex].speed - 0.1) : 
			                         				Common.carlist [GameController.gameInstance.carIndex].speed -0.3) : 
			                         				Common.carlist [GameController.gameInstance.carIndex].speed - 0.5)) {
				speed = (float)(GameController.gameInstance.timeElapsed.TotalSeconds >= 30 ? (GameController.gameInstance.timeElapsed.TotalSeconds >= 60 ? (GameController.gameInstance.timeElapsed.TotalSeconds >= 90 ? (GameController.gameInstance.timeElapsed.TotalSeconds >= 120 ? (GameController.gameInstance.timeElapsed.TotalSeconds >= 180 ? (GameController.gameInstance.timeElapsed.TotalSeconds >= 240 ? Common.carlist [GameController.gameInstance.carIndex].speed + 0.3 : 
				                             					Common.carlist [GameController.gameInstance.carIndex].speed + 0.2) : 
				                             				Common.carlist [GameController.gameInstance.carIndex].speed + 0.1) : 
				                             				Common.carlist [GameController.gameInstance.carIndex].speed) : 
				                             				Common.carlist [GameController.gameInstance.carIndex].speed - 0.1) : 
				                             				Common.carlist [GameController.gameInstance.carIndex].speed -0.3) : 
				                             				Common.carlist [GameController.gameInstance.carIndex].speed - 0.5);
			}
		}
		
		
		// The segment the hero is on, as indexed by roadIndexOfHero.
		RoadSegment rs = GameController.gameInstance.roadSegmentList [GameController.gameInstance.roadIndexOfHero];
		
		// Turning continues only until OverallAngleAdjusted, the angle already turned on this
		// segment, reaches the segment's angle. A straight segment, with angle 0, never turns
		// here.
		if ((rs.angle > 0 && rs.OverallAngleAdjusted < rs.angle) || (rs.angle < 0 && rs.OverallAngleAdjusted > rs.angle)	
		    ) {
			if (rs.angle > 0) {
				
				// Arc step. The car moves speed / 2 along a circle about outer vertex 1, so the
				// angle in radians is (speed / 2) / radius, converted to degrees by 57.29578.
				// Example: speed 1.0 at radius 5 turns 0.1 radians, about 5.73 degrees.
				angularVelocity = (float)(speed / 2 / Math.Sqrt ((Math.Pow (m_centre [0] - rs.outerSquareVertices [1, 0], 2)) + (Math.Pow (m_centre [2] - rs.outerSquareVertices [1, 2], 2))));
				
				angularVelocity *= 57.29578f;
				// The same step turns the shared camera angle and is added to the segment's total,
				// which is what ends the turn once the total reaches rs.angle.
				GameController.gameInstance.currentRotatedAngle += angularVelocity;
				
				rs.OverallAngleAdjusted += angularVelocity;
				
			}
			if (rs.angle < 0) {
				
				
				// Negative curves pivot about outer vertex 0 and turn by a negative angle.
				angularVelocity = (float)(speed / 2 / Math.Sqrt ((Math.Pow (m_centre [0] - rs.outerSquareVertices [0, 0], 2)) + (Math.Pow (m_centre [2] - rs.outerSquareVertices [0, 2], 2))));
				angularVelocity *= -57.29578f;
				
				GameController.gameInstance.currentRotatedAngle += angularVelocity;
				
				rs.OverallAngleAdjusted += angularVelocity;
				
				
			}
		}
		
		// Gravity. Each update subtracts 0.07 from yVelocity and moves y by the average of the old
		// and new velocity. Example: yVelocity 0.5 on the ground moves y from -4.5 to -4.285 and
		// leaves yVelocity at 0.43.
		float dy;
		if (yVelocity > 0 || m_centre [1] > -4.5) {
			
			dy = -0.07f;
			m_centre [1] += (dy + yVelocity) / 2;
			
			yVelocity += dy;
			
			// -4.5 is a hard floor, and yVelocity is left as it is on landing.
			if (m_centre [1] < -4.5) {
				m_centre [1] = -4.5f;
				
			}
		
		} else {
			// Once on the ground, jump returns to 0.
			m_centre [1] = -4.5f;
			jump = 0;
			
		}
		// Saved after the vertical motion but before the horizontal move, so a crash undoes only
		// the move along the road.
		prevM_centre [0] = m_centre [0];
		prevM_centre [1] = m_centre [1];
		prevM_centre [2] = m_centre [2];
		
		RoadSegment rs1 = GameController.gameInstance.roadSegmentList [GameController.gameInstance.roadIndexOfHero];
		
		float tempCentreX = m_centre [0];
		float tempCentreZ = m_centre [2];
		
		// On a curve the car is rotated about the same pivot vertex by angularVelocity degrees,
		// using the 2D rotation in x and z. Once the turn on this segment is complete,
		// angularVelocity keeps the value from the last turning update.
		if (rs1.angle > 0) {
			float Ox = rs1.outerSquareVertices [1, 0];
			
			
			float Oz = rs1.outerSquareVertices [1, 2];
			
			
			
			//using rotation matrice
			float xShift = tempCentreX - Ox;
			float zShift = tempCentreZ - Oz;
			
			// Example: with the pivot at the origin and the car at (5, 0), a 90-degree step would
			// give (0, 5); real steps are a few degrees.
			float X2 = (float)(Ox + xShift * Math.Cos (Common.DEGREES_TO_RADIANS(angularVelocity)) - zShift * Math.Sin (Common.DEGREES_TO_RADIANS(angularVelocity)));
			float Z2 = (float)(Oz + xShift * Math.Sin (Common.DEGREES_TO_RADIANS(angularVelocity)) + zShift * Math.Cos (Common.DEGREES_TO_RADIANS(angularVelocity)));
			
			m_centre [0] = X2;
			
			m_centre [2] = Z2;
			
		} else if (rs1.angle < 0) {
			
			float Ox = rs1.outerSquareVertices [0, 0];
			
			
			float Oz = rs1.outerSquareVertices [0, 2];
			
			
			
			//using rotation matrice
			float xShift = tempCentreX - Ox;
			float zShift = tempCentreZ - Oz;
			
			float X2 = (float)(Ox + xShift * Math.Cos (Common.DEGREES_TO_RADIANS(angularVelocity)) - zShift * Math.Sin (Common.DEGREES_TO_RADIANS(angularVelocity)));
			float Z2 = (float)(Oz + xShift * Math.Sin (Common.DEGREES_TO_RADIANS(angularVelocity)) + zShift * Math.Cos (Common.DEGREES_TO_RADIANS(angularVelocity)));
			
			m_centre [0] = X2;
			
			m_centre [2] = Z2;
			
			
		} else {
			// On a straight segment the car steps speed / 2 along the heading (sin a, -cos a). At
			// angle 0 and speed 1, z decreases by 0.5.
			m_centre [2] -=  (float)(speed / 2 * Math.Cos(Common.DEGREES_TO_RADIANS(GameController.gameInstance.currentRotatedAngle)));
			m_centre [0] +=  (float)(speed / 2 * Math.Sin(Common.DEGREES_TO_RADIANS(GameController.gameInstance.currentRotatedAngle)));
			
			
		}
		
		/*
		 * Description : code for collision detection
		 */
		
		for (int i = 0; i < GameController.gameInstance.otherCarList.Count; i++) {
			
			OtherCars otherCar = GameController.gameInstance.otherCarList [i];
			// Objects already hit are skipped through isDestroyed or destroyed.
			if (otherCar.roadIndex > 4 || otherCar.isDestroyed || otherCar.destroyed) {	//crash objects reach behind camera, irrelevant to check collision
				continue;
			}
			
			
			a.c [0] = m_centre [0];
			a.c [1] = m_centre [1];
			a.c [2] = m_centre [2];
			
			// Hero box sizes for car and obstacle tests; coins and powers use larger values.
			a.r [0] = 0.55f;
            a.r [1] = 0.35f;
			a.r [2] = 0.5f;
			
			b.c [0] = otherCar.m_centre [0];
			b.c [1] = otherCar.m_centre [1];
			b.c [2] = otherCar.m_centre [2];
			
			b.r [0] = 0.55f;
			// Cars with color below 3 get a y size of 2.35 instead of 0.35, which makes their box
			// much taller.
			if (otherCar.color < 3) {
				b.r [1] = 2.35f;
			} else {
                b.r [1] = 0.35f;
			}
			b.r [2] = 0.5f;
			
			// An unpowered overlap with a car is a crash, and it ends this update early.
			if (GameController.gameInstance.testAABBAABB (a, b)) {
				if (GameController.gameInstance.powerType % 2 != 0
				    && GameController.gameInstance.powerType % 5 != 0
				    && !GameController.gameInstance.headStartOn) {
					// The other car is pushed ahead by the larger of (hero speed / 2 - its speed)
					// and 0.4, with a counter of 40. Example: hero speed 1.2 against 0.1 gives
					// 0.5, while against 0.3 the difference is 0.3, so 0.4 is used.
					otherCar.speedIncreasedValue = (speed / 2 - otherCar.speed) > 0.4f ? (speed / 2 - otherCar.speed) : 0.4f;
					otherCar.increasedSpeedcounter = 40;
					otherCar.speed += otherCar.speedIncreasedValue;
					// The hero drops to 0.6 and returns to the saved position, so it does not
					// advance in this update.
					speed = 0.6f;
					m_centre [0] = prevM_centre [0];
					m_centre [1] = prevM_centre [1];
					m_centre [2] = prevM_centre [2];
					
					
					// Decrease score by Car crash damage
					GameController.gameInstance.coinsCollected -= (int)Common.carlist [GameController.gameInstance.carIndex].carCrashDamage;
					
					// Skid pitch is 0.8 or 1.6, since Next(2) returns 0 or 1.
					AudioManager.instance.skid.pitch = .8f * (Common.rand.Next(2) + 1);
					AudioManager.instance.skid.volume = 0.7f;
					AudioManager.instance.skid.Play();
					
					//Audio play
					AudioManager.instance.crash.pitch = 1;
					AudioManager.instance.crash.volume = 1.3f;
					AudioManager.instance.crash.Play();
					
					//The crash should not rotate Camera
					Effects crashEffect = new Effects (0, m_centre);
					// Undoes this update's curve step on both the shared angle and the segment's
					// turned total. The crash effect above is created at the restored position.
					if (rs1.angle != 0) {
						GameController.gameInstance.currentRotatedAngle -= angularVelocity;
						rs1.OverallAngleAdjusted -= angularVelocity;
					}
					
					effectsList.Add (crashEffect);
					// Returning here skips the coin, obstacle and power checks, distance counting,
					// the virtual point update, segment discarding, the engine sound, effect
					// cleanup and the final lane snap for this update.
					return;
					
					
					
				} else {
					// Powered contact: the car gets startContact, a type 3 effect and a hit sound,
					// and the hero keeps going. Later cars in the list are still tested.
					otherCar.startContact ();
					Effects hitEffect = new Effects (3, m_centre);
					effectsList.Add (hitEffect);
					// A result of -1 plays no hit sound. Otherwise the pitch is 0.9 or about
					// 1.233.
					int soundIndex = AudioManager.instance.freeHitSoundIndex ();
					if (soundIndex != -1) {
						AudioManager.instance.hit [soundIndex].pitch = .9f + Common.rand.Next (2) / 3.0f;
						AudioManager.instance.hit [soundIndex].volume = 0.9f;
						
						AudioManager.instance.hit [soundIndex].Play ();
					}
				}
				
			}
		}
		
		
		/*
		 * Collision with coins
		 * */
		for (int i = 0; i < GameController.gameInstance.coinsList.Count; i++) {
			
			Coin coin = GameController.gameInstance.coinsList [i];
			// Collected coins are skipped, so each coin counts only once.
			if (coin.roadIndex > 4 || coin.destroyed) {
				continue;
			}
			
			a.c [0] = m_centre [0];
			a.c [1] = m_centre [1];
			a.c [2] = m_centre [2];
			
			// Coin boxes are larger than the car boxes: 0.7, 0.45 and 0.6 on both sides.
			a.r [0] = .7f;
			a.r [1] = 0.45f;
			a.r [2] = 0.6f;
			
			b.c [0] = coin.m_centre [0];
			b.c [1] = coin.m_centre [1];
			b.c [2] = coin.m_centre [2];
			
			b.r [0] = .7f;
			b.r [1] = 0.45f;
			b.r [2] = .6f;
			
			if (GameController.gameInstance.testAABBAABB (a, b)) {
				// The coin is marked destroyed before startContact and is worth one coin
				// regardless of power.
				coin.destroyed = true;
				
				// Add a coin
				GameController.gameInstance.coinsCollected += 1;

				coin.startContact ();
				
			}
		}
		
		/*
		 * Collision with Crashpoints: Barricades and Vehicles on road 
		 * */
		for (int i = 0; i < GameController.gameInstance.staticVlcList.Count; i++) {
			
			// Static vehicles: every overlap calls startContact and plays a hit sound, and only
			// the penalty and the effect depend on power. Unlike a car crash, speed and position
			// are left untouched.
			staticObjects vehicle = GameController.gameInstance.staticVlcList [i];
			if (vehicle.roadIndex > 4 || vehicle.isDestroyed || vehicle.destroyed) {	//crash objects reach behind camera, irrelevant to check collision
				continue;
			}
			
			
			a.c [0] = m_centre [0];
			a.c [1] = m_centre [1];
			a.c [2] = m_centre [2];
			
			a.r [0] = 0.55f;
			a.r [1] = 0.35f;
			a.r [2] = 0.5f;
			
			b.c [0] = vehicle.m_centre [0];
			b.c [1] = vehicle.m_centre [1];
			b.c [2] = vehicle.m_centre [2];
			
			b.r [0] = 0.55f;
			b.r [1] = 0.35f;
			b.r [2] = 0.5f;
			
			if (GameController.gameInstance.testAABBAABB (a, b)) {
				vehicle.startContact ();
				if (GameController.gameInstance.powerType % 2 != 0
				    && GameController.gameInstance.powerType % 5 != 0
				    && !GameController.gameInstance.headStartOn) {
					
					
					
					
					// type 1 costs the car's vlcBreak coins; any other type costs its
					// barracadeBreak.
					if (vehicle.type == 1) {
					
						// reduce coins by breaking Vehicle
						GameController.gameInstance.coinsCollected -= (int)Common.carlist [GameController.gameInstance.carIndex].vlcBreak;
					} else {
						// reduce coins by breaking Barricade
						GameController.gameInstance.coinsCollected -= (int)Common.carlist [GameController.gameInstance.carIndex].barracadeBreak;
					}
					// An unpowered hit leaves a type 0 effect and a powered one a type 3 effect,
					// matching the car collision above.
					Effects crashEffect = new Effects (0, m_centre);
					effectsList.Add (crashEffect);
					
				} else {
					Effects hitEffect = new Effects (3, m_centre);
					effectsList.Add (hitEffect);
				}
				int soundIndex = AudioManager.instance.freeHitSoundIndex ();
				if (soundIndex != -1) {
					AudioManager.instance.hit [soundIndex].pitch = .9f + Common.rand.Next (2) / 3.0f;
					AudioManager.instance.hit [soundIndex].volume = 0.9f;
					AudioManager.instance.hit [soundIndex].Play ();
				}			
			}
		}
		
		/*
		 * Collision with Crash point: Barricades
		 * */
		
		for (int i = 0; i < GameController.gameInstance.staticBaracadesList.Count; i++) {
			
			// Applies the same rules as the static vehicle loop, this time to the barricade list.
			staticObjects barricade = GameController.gameInstance.staticBaracadesList [i];
			if (barricade.roadIndex > 4 || barricade.isDestroyed || barricade.destroyed) {	//crash objects reach behind camera, irrelevant to check collision
				continue;
			}
			
			
			a.c [0] = m_centre [0];
			a.c [1] = m_centre [1];
			a.c [2] = m_centre [2];
			
			a.r [0] = 0.55f;
			a.r [1] = 0.35f;
			a.r [2] = 0.5f;
			
			b.c [0] = barricade.m_centre [0];
			b.c [1] = barricade.m_centre [1];
			b.c [2] = barricade.m_centre [2];
			
			b.r [0] = 0.55f;
			b.r [1] = 0.35f;
			b.r [2] = 0.5f;

			
			if (GameController.gameInstance.testAABBAABB (a, b)) {
				barricade.startContact ();
				if (GameController.gameInstance.powerType % 2 != 0
				    && GameController.gameInstance.powerType % 5 != 0
				    && !GameController.gameInstance.headStartOn) {
					if (barricade.type == 1) {
						// reduce coins by breaking Vehicle
						GameController.gameInstance.coinsCollected -= (int)Common.carlist [GameController.gameInstance.carIndex].vlcBreak;

					} else {
						// reduce coins by breaking Barricade
						GameController.gameInstance.coinsCollected -= (int)Common.carlist [GameController.gameInstance.carIndex].barracadeBreak;
					}
					Effects crashEffect = new Effects (0, m_centre);
					effectsList.Add (crashEffect);
					
				} else {
					Effects hitEffect = new Effects (3, m_centre);
					effectsList.Add (hitEffect);
				}
				int soundIndex = AudioManager.instance.freeHitSoundIndex ();
				if (soundIndex != -1) {
					AudioManager.instance.hit [soundIndex].pitch = .9f + Common.rand.Next (2) / 3.0f;
					AudioManager.instance.hit [soundIndex].volume = 0.9f;
					AudioManager.instance.hit [soundIndex].Play ();
				}
			}
		}
		
		
		//collision with power 
		for (int i = 0; i < GameController.gameInstance.powerList.Count; i++) {
			
			// Powers are not filtered by roadIndex or destroyed state. Each overlap calls
			// startContact and plays the explode sound at pitch 0.8 or 1.0.
			Power power = GameController.gameInstance.powerList [i];
			a.c [0] = m_centre [0];
			a.c [1] = m_centre [1];
			a.c [2] = m_centre [2];
			
			a.r [0] = .7f;
			a.r [1] = 0.45f;
			a.r [2] = .6f;

			
			
			b.c [0] = power.m_centre [0];
			b.c [1] = power.m_centre [1];
			b.c [2] = power.m_centre [2];
			
			b.r [0] = .7f;
			b.r [1] = 0.6f;
			b.r [2] = .6f;

			
			if (GameController.gameInstance.testAABBAABB (a, b)) {
				power.startContact ();
				AudioManager.instance.explode.pitch = .8f + ((Common.rand.Next (2)) / 5f);
				AudioManager.instance.explode.volume = 1.2f;
				AudioManager.instance.explode.Play ();
				
			}
		}
		
		// Cx and Cz start at the midpoint of the segment's two outer vertices and become the
		// centreline point that the virtual point is moved to.
		float Cx = (rs1.outerSquareVertices [0, 0] + rs1.outerSquareVertices [1, 0]) / 2;
        float Cz = (rs1.outerSquareVertices[0, 2] + rs1.outerSquareVertices[1, 2]) / 2;

		if (rs1.angle != 0) {
			float length = 0;
			
			
			
			
			// The midpoint is rotated about the pivot vertex (vertex 1 for positive curves, vertex
			// 0 for negative) by the total angle turned so far on this segment, which gives the
			// current centreline point.
			if (rs1.angle > 0) {
				
				
				// length is the car's distance from the pivot, which is the radius of its arc.
				length =(float) Math.Sqrt (Math.Pow (m_centre [0] - rs1.outerSquareVertices [1, 0], 2) + Math.Pow (m_centre [2] - rs1.outerSquareVertices [1, 2], 2));
				
				
				float X1 = rs1.outerSquareVertices [1, 0];
				
				
				float X2 = Cx;
				
				
				float Z1 = rs1.outerSquareVertices [1, 2];
				
				
				float Z2 = Cz;
				
				
				
				//using rotation matrice
				float xShift = X2 - X1;
				float zShift = Z2 - Z1;
				
				float x2 = (float)(X1 + xShift * Math.Cos (Common.DEGREES_TO_RADIANS(rs1.OverallAngleAdjusted)) - zShift * Math.Sin (Common.DEGREES_TO_RADIANS(rs1.OverallAngleAdjusted)));
				float z2 =(float) (Z1 + (xShift * Math.Sin (Common.DEGREES_TO_RADIANS(rs1.OverallAngleAdjusted)) + zShift * Math.Cos (Common.DEGREES_TO_RADIANS(rs1.OverallAngleAdjusted))));
				
				Cx = x2;
				
				Cz = z2;
				
			} else {
				
				length = (float)Math.Sqrt (Math.Pow (m_centre [0] - rs1.outerSquareVertices [0, 0], 2) + Math.Pow (m_centre [2] - rs1.outerSquareVertices [0, 2], 2));
				
				
				
				
				
				
				float X1 = rs1.outerSquareVertices [0, 0];
				
				
				float X2 = Cx;
				
				
				float Z1 = rs1.outerSquareVertices [0, 2];
				
				
				float Z2 = Cz;
				
				
				
				//using rotation matrice
				float xShift = X2 - X1;
				
				float zShift = Z2 - Z1;
				
				
				float x2 =(float)( X1 + xShift * Math.Cos (Common.DEGREES_TO_RADIANS(rs1.OverallAngleAdjusted)) - zShift * Math.Sin (Common.DEGREES_TO_RADIANS(rs1.OverallAngleAdjusted)));
				float z2 =(float)(Z1 + (xShift * Math.Sin (Common.DEGREES_TO_RADIANS(rs1.OverallAngleAdjusted)) + zShift * Math.Cos (Common.DEGREES_TO_RADIANS(rs1.OverallAngleAdjusted))));
				
				Cx = x2;
				
				Cz = z2;
				
			}
			
			// The distance gained is the arc length |angularVelocity| * length * pi / 180. For
			// example, 5.73 degrees at length 5 adds about 0.5, equal to speed / 2 for speed 1.
			GameController.gameInstance.distanceCovered += (float)(((angularVelocity > 0 ? angularVelocity : -angularVelocity) * length * Math.PI / 180));
			// The power distances grow only while the power test passes, and they drive the
			// wind-down checks at the top of this method.
			if (GameController.gameInstance.powerType % 2 == 0
			    || GameController.gameInstance.powerType % 5 == 0
			    || GameController.gameInstance.headStartOn) {
				GameController.gameInstance.powerTotalDistanceCovered +=(float)( ((angularVelocity > 0 ? angularVelocity : -angularVelocity) * length * Math.PI / 180));
				GameController.gameInstance.powerCoveredDistance += (float)(((angularVelocity > 0 ? angularVelocity : -angularVelocity) * length * Math.PI / 180));
			}
		} else {
			// On a straight segment the virtual point first advances speed / 2 along the heading,
			// as the car did.
			GameController.gameInstance.virtualPoint [0] += (float)(speed / 2 * Math.Sin (Common.DEGREES_TO_RADIANS(GameController.gameInstance.currentRotatedAngle)));

            GameController.gameInstance.virtualPoint[2] += (float)(-(speed / 2) * Math.Cos(Common.DEGREES_TO_RADIANS(GameController.gameInstance.currentRotatedAngle)));

			// The centreline point is then the spot on the line through the midpoint, along the
			// heading, that matches the virtual point in one coordinate. That coordinate is chosen
			// so the divisor exceeds sin 45, about 0.707, in size. For headings near the z axis,
			// Cz takes virtualPoint z and Cx shifts by the z difference times tan a. Otherwise Cx
			// takes virtualPoint x and Cz shifts by the x difference times cot a.
			float tCx = Cx;
			//condition to prevent NaN error
			if (Math.Sin (Common.DEGREES_TO_RADIANS(GameController.gameInstance.currentRotatedAngle)) > Math.Sin (-Common.DEGREES_TO_RADIANS(45)) && Math.Sin (Common.DEGREES_TO_RADIANS(GameController.gameInstance.currentRotatedAngle)) < Math.Sin (Common.DEGREES_TO_RADIANS(45))) {
				// At angle 0, tan a is 0, so Cx stays at the midpoint x and only z follows the
				// virtual point.
				Cx -= (float)((GameController.gameInstance.virtualPoint [2] - Cz) * Math.Sin (Common.DEGREES_TO_RADIANS(GameController.gameInstance.currentRotatedAngle)) / Math.Cos (Common.DEGREES_TO_RADIANS(GameController.gameInstance.currentRotatedAngle)));
				Cz = GameController.gameInstance.virtualPoint [2];
			} else {
				Cz -= (float)((GameController.gameInstance.virtualPoint [0] - tCx) * Math.Cos (Common.DEGREES_TO_RADIANS(GameController.gameInstance.currentRotatedAngle)) / Math.Sin (Common.DEGREES_TO_RADIANS(GameController.gameInstance.currentRotatedAngle)));
				Cx = GameController.gameInstance.virtualPoint [0];
			}
			// On a straight segment the distance is simply speed / 2 per update.
			GameController.gameInstance.distanceCovered += speed/2;
			if (GameController.gameInstance.powerType % 2 == 0
			    || GameController.gameInstance.powerType % 5 == 0
			    || GameController.gameInstance.headStartOn) {
				GameController.gameInstance.powerTotalDistanceCovered += speed/2;
				GameController.gameInstance.powerCoveredDistance +=  speed/2;
			}
		}
		//virtual points track for curve		
		GameController.gameInstance.virtualPoint [2] = Cz;
		// Overwriting the virtual point with the centreline point means that lane positions
		// computed from it are measured from the road's centre line.
		GameController.gameInstance.virtualPoint [0] = Cx;
		//Discard passed road segments
		for (int i = 0; i < GameController.gameInstance.roadSegmentList.Count; i++) {
			
			// Segments more than one behind the hero are marked destroyed; with roadIndexOfHero 5,
			// that is indexes 0 to 3. Any part of their turn not yet applied is added at once to
			// the camera angle and to the segment, so a segment left behind still contributes its
			// full angle. After that the remainder is 0, and repeating the step each update
			// changes nothing.
			if (i+ 1	< GameController.gameInstance.roadIndexOfHero) {
				RoadSegment rsp =   GameController.gameInstance.roadSegmentList [i];
				rsp.destroyed = true;
				
				if (rsp.angle < 0) {
					GameController.gameInstance.currentRotatedAngle += rsp.angle - rsp.OverallAngleAdjusted;
					rsp.OverallAngleAdjusted += rsp.angle - rsp.OverallAngleAdjusted;
				} else if (rsp.angle > 0) {
					
					
					GameController.gameInstance. currentRotatedAngle += rsp.angle - rsp.OverallAngleAdjusted;
					rsp.OverallAngleAdjusted += rsp.angle - rsp.OverallAngleAdjusted;
				}
			}
			
			
		}
		
		// Because of the post-increment, the engine sound restarts when the count before the
		// increment is 0, 45, 90 and so on. Its pitch is 0.5 + speed, for example 1.5 at speed 1.
		if (carSoundIndex++ % 45 == 0) {	
			AudioManager.instance.engine.pitch =(float)( 0.5 + speed);
			AudioManager.instance.engine.volume = 0.05f;
			AudioManager.instance.engine.Play ();
		}
      
		// On a straight segment the shared angle is replaced by the angle stored on the segment at
		// creation, whatever the curve steps added up to.
		if (rs1.angle == 0) {
			GameController.gameInstance.currentRotatedAngle = rs1.overallAngleAtTimeOfCreation;
		}
		
		// Destroyed effects are removed. Type 6 has its destroyed flag cleared instead of having
		// destroyBody called. The i-- keeps the index on the element that moved into the removed
		// slot.
		for(int i=0;i<effectsList.Count;i++)
		{
			
			if(effectsList[i].destroyed)
			{
				if(effectsList[i].m_type!=6)
				{
				effectsList[i].destroyBody();
				}else{
				effectsList[i].destroyed=false;
				}
				effectsList.RemoveAt(i);
				i--;
				
			}
		}
		
		
		renderCount++;
		if(renderCount>300)
		{
			renderCount=0;
			
		}
		// Final lane snap. Whenever no lane change is in progress, x and z are overwritten to lie
		// lane units from the updated virtual point along the updated angle. In normal driving the
		// position therefore comes from the virtual point, not from the movement steps above.
		if (laneChangeLane == 0) {
			m_centre [0] = (float)(GameController.gameInstance.virtualPoint [0] + lane * Math.Cos (Common.DEGREES_TO_RADIANS(GameController.gameInstance.currentRotatedAngle)));
			m_centre [2] = (float)(GameController.gameInstance.virtualPoint [2] + lane * Math.Sin (Common.DEGREES_TO_RADIANS(GameController.gameInstance.currentRotatedAngle)));
			
			
		}
	}
	/// <summary>
	/// Empty, so contact callbacks have no effect on the hero.
	/// </summary>
	public void startContact ()
	{
		
	}
	
	/// <summary>
	/// Empty as well.
	/// </summary>
	public void endContact ()
	{
		
	}
	
	/// <summary>
	/// Empty as well.
	/// </summary>
	public void destroyBody ()
	{
	}

}
