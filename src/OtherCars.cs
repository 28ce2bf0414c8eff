/*
 * Simulates and draws the traffic cars on the road: each car is placed on a road segment when
 * constructed, moved along straight or curved segments by AdjustPositions, and drawn as textured
 * quads through Unity's immediate-mode GL by Render and RenderTyres. AdjustPositions also finds
 * the segment that holds the car, starts random or collision-driven lane changes and carries them
 * out step by step, keeps cars from overlapping, plays occasional horns, and runs the short
 * airborne arc that startContact begins. Render and RenderTyres both write into GameController's
 * shared translate, rotation, scale, vertex and texture-coordinate state, so each draw resets or
 * rebuilds that state before using it. A car sets destroyed once its segment index falls behind
 * the hero's, or once it lands after a contact.
 */
using UnityEngine;

/// <summary>
/// Lanes are the odd offsets -3, -1, 1 and 3 from the road's middle, two world units apart, and one
/// lane change moves the car by exactly one such step.
/// </summary>
public class OtherCars:Car {
	/// <summary>
	/// Per-step motion used only while the car is airborne after startContact; index 1 is vertical.
	/// </summary>
	public float [] velocity = new float[3] ;
	/// <summary>
	/// Position saved just before each forward move, so a collision can take that move back.
	/// </summary>
	private float [] prevM_centre = new float[3];
	/// <summary>
	/// Degrees turned per AdjustPositions call on a curve: positive about the segment's vertex 1
	/// when angle is above 0, negative about vertex 0 when it is below 0, and zero on straights.
	/// </summary>
	public float angularVelocity;
	/// <summary>
	/// Each AdjustPositions call moves the car speed/2 forward, as a straight step or as arc length
	/// on a curve.
	/// </summary>
	public float speed;
	/// <summary>
	/// Ends up between 0 and 4 after the constructor; it picks a 90-pixel band of the car texture
	/// and the per-colour tyre and indicator offsets.
	/// </summary>
	public int color;
	/// <summary>
	/// Direction of the pending lane change, -1 or +1, in steps of two lane units; 0 when no change
	/// is pending.
	/// </summary>
	public int nextLane;
	/// <summary>
	/// Countdown for a lane change: above counterToChangeLane the car only blinks its indicator, at
	/// or below it the car slides sideways, and on reaching 0 the lane number is updated.
	/// </summary>
	public int nextLaneCounter;
	/// <summary>
	/// Heading in degrees; Render compares it with the hero's angle to pick and mirror the sprite.
	/// </summary>
	public float currentRotatedAngle;
	/// <summary>
	/// Countdown after which speedIncreasedValue is subtracted from speed again.
	/// </summary>
	public int increasedSpeedcounter;
	public float speedIncreasedValue;
	public bool isDestroyed;
	public bool turnPossible;
	/// <summary>
	/// Static, so all cars share one horn timer; every constructor call pushes it back to 100.
	/// </summary>
	public static int counterLastHorn=0;
	private int imageIndexCtr;
	/// <summary>
	/// Length of the sliding phase, set to half the starting nextLaneCounter; changeLane divides by
	/// it, so it must not be 0 while a change runs.
	/// </summary>
	public int counterToChangeLane;
	/// <summary>
	/// Tyre animation step, advanced once per RenderTyres call and kept in 0 to 23.
	/// </summary>
	public int tyreMotion;
	public float distance;
	public bool heroCrossed;
	/// <summary>
	/// Frame counter for the blinking indicator; only advances while the indicator is shown.
	/// </summary>
	private int indicatorLightCount;
	/// <summary>
	/// texCoords4 and texCoords6 hold the same numbers that Render passes inline for the two
	/// indicator frames.
	/// </summary>
	public static float [] texCoords4 = {0.046875f,0.5078125f,0.21875f,0.5078125f,	0.046875f,0.5488281f,0.21875f,0.5488281f};
	public static float [] texCoords5 = {0.28515625f,0.5078125f,0.45703125f,0.5078125f,	0.28515625f,0.5488281f,0.45703125f,0.5488281f};
	public static float [] texCoords6 = {0.5546875f,0.5078125f,0.7265625f,0.5078125f,0.5546875f,0.5488281f,0.7265625f,0.5488281f};
	/// <summary>
	/// Scratch boxes shared by every car and refilled before each overlap test in AdjustPositions.
	/// </summary>
	public static AABB a = new AABB(1);
	public static AABB b = new AABB(1);

	/// <summary>
	/// Places the car on segment roadSegmentIndex: it starts from the midpoint of the segment's
	/// outer vertices 0 and 1, is pushed sideways by the lane value, and is then moved forward by
	/// distance, which means world units on a straight segment and degrees of turn on a curved one.
	/// </summary>
	public OtherCars(int roadLane,int roadSegmentIndex,float distance) {
		lane=roadLane;
		roadIndex=roadSegmentIndex;
		RoadSegment roadSegment=GameController.gameInstance.roadSegmentList[roadIndex];
		tyreMotion=0;
		heroCrossed=false;
		if(roadSegment.angle==0) {
			m_centre[2]=(roadSegment.outerSquareVertices[0,2]+roadSegment.outerSquareVertices[1,2])/2;
			m_centre[0]=(roadSegment.outerSquareVertices[0,0]+roadSegment.outerSquareVertices[1,0])/2;
			//new center of road index
			m_centre[0]+=(float)(lane*System.Math.Cos(Common.DEGREES_TO_RADIANS(roadSegment.overallAngleAtTimeOfCreation)));
			m_centre[2]+=(float)(lane*System.Math.Sin(Common.DEGREES_TO_RADIANS(roadSegment.overallAngleAtTimeOfCreation)));
			// Forward along a segment is (sin, -cos) of its angle in x and z, while the lane
			// offset above runs along (cos, sin).
			m_centre[2]-=(float)(distance*System.Math.Cos(Common.DEGREES_TO_RADIANS(roadSegment.overallAngleAtTimeOfCreation)));
			m_centre[0]+=(float)(distance*System.Math.Sin(Common.DEGREES_TO_RADIANS(roadSegment.overallAngleAtTimeOfCreation)));
			// -4.5 is the ground height that AdjustPositions clamps to and uses to tell whether
			// the car is airborne.
			m_centre[1]=-4.5f;
			currentRotatedAngle=roadSegment.overallAngleAtTimeOfCreation;
		}
		else {
			// On a curve, distance is an angle in degrees: the lane point is turned about the
			// segment's inner pivot vertex with the usual 2D rotation.
			m_centre[1]=-4.5f;
			m_centre[2]=(roadSegment.outerSquareVertices[0,2]+roadSegment.outerSquareVertices[1,2])/2;
			m_centre[0]=(roadSegment.outerSquareVertices[0,0]+roadSegment.outerSquareVertices[1,0])/2;
			m_centre[0]+=(float)(lane*System.Math.Cos(Common.DEGREES_TO_RADIANS(roadSegment.overallAngleAtTimeOfCreation)));
			m_centre[2]+=(float)(lane*System.Math.Sin(Common.DEGREES_TO_RADIANS(roadSegment.overallAngleAtTimeOfCreation)));
			float x1=m_centre[0];
			float z1=m_centre[2];
			// Curves with a positive angle turn about vertex 1, the same pivot AdjustPositions
			// uses for that sign.
			if(roadSegment.angle>0) {
				float x2=roadSegment.outerSquareVertices[1,0];
				float z2=roadSegment.outerSquareVertices[1,2];
				float xChange=x1-x2;
				float zChange=z1-z2;
				float xnew=(float)(x2+xChange*System.Math.Cos(Common.DEGREES_TO_RADIANS(distance))-zChange*System.Math.Sin(Common.DEGREES_TO_RADIANS(distance)));
				float znew=(float)(z2+(xChange*System.Math.Sin(Common.DEGREES_TO_RADIANS(distance))+zChange*System.Math.Cos(Common.DEGREES_TO_RADIANS(distance))));
				m_centre[0]=xnew;
				m_centre[2]=znew;
			}
			else if (roadSegment.angle<0) {
				// Curves with a negative angle turn about vertex 0.
				float x2=roadSegment.outerSquareVertices[0,0];
				float z2=roadSegment.outerSquareVertices[0,2];
				float xChange=x1-x2;
				float zChange=z1-z2;
				float xnew=(float)(x2+xChange*System.Math.Cos(Common.DEGREES_TO_RADIANS(distance))-zChange*System.Math.Sin(Common.DEGREES_TO_RADIANS(distance)));
				float znew=(float)(z2+(xChange*System.Math.Sin(Common.DEGREES_TO_RADIANS(distance))+zChange*System.Math.Cos(Common.DEGREES_TO_RADIANS(distance))));
				m_centre[0]=xnew;
				m_centre[2]=znew;
			}
			// The heading advances by the same number of degrees that the position was turned.
			currentRotatedAngle=roadSegment.overallAngleAtTimeOfCreation+distance;
		}
		imageIndexCtr=0;
		// Next(n) gives 0 to n-1, so before 30 seconds the first draw is 0 or 1, and later 0, 1 or
		// 2.
		color=Common.rand.Next(GameController.gameInstance.timeElapsed.TotalSeconds<30?2:GameController.gameInstance.timeElapsed.TotalSeconds<60?3:3);
		// In the forest location, a first draw of 2 before two minutes is redrawn from 0 to 2 and
		// can come up 2 again.
		if(color==2 && GameController.gameInstance.timeElapsed.TotalSeconds<2*60 && (GameController.locationIndex == Common.LOCATION_INDEX_FOREST))
		{
			color=Common.rand.Next(3);
		}
		// In the desert before 90 seconds, any non-zero draw is redrawn: always 0 before 30
		// seconds, 0 or 1 before 60, and 0 to 2 after that.
		if(color!=0 && GameController.gameInstance.timeElapsed.TotalSeconds<90 &&(GameController.locationIndex == Common.LOCATION_INDEX_DESERT))
		{
			color=Common.rand.Next(GameController.gameInstance.timeElapsed.TotalSeconds<30?1:GameController.gameInstance.timeElapsed.TotalSeconds<60?2:3);
		}
		// Maps the draw to the final colour per location: location 0 turns 0 into 3 and 1 into 4,
		// location 1 turns 0 into 3 or 4, and every other case here redraws 0 to 2; any other
		// location keeps the draw.
		switch(GameController.locationIndex) {
			case 0:
				switch(color) {
				case 0:
					color=3;
					break;
				case 1:
					color=4;
					break;
				case 2:
					color=Common.rand.Next(3);
					break;

				}
				break;
			

			case 1:
				switch(color) {
				case 0:
					color=Common.rand.Next(2)+3;
					break;
				case 1:
					color=Common.rand.Next(3);
					break;
				case 2:
					color=Common.rand.Next(3);
					break;
				}
				break;
			case 2:
				switch(color) {
				case 0:
					color=Common.rand.Next(3);
					break;
				case 1:
					color=Common.rand.Next(3);
					break;
				case 2:
					color=Common.rand.Next(3);
					break;
					
				}
				break;
		}
		// After 60 seconds speed is 0.3, 0.6 or 0.9; before that it is 0.2 or 0.4.
		speed=(float)((Common.rand.Next(GameController.gameInstance.timeElapsed.TotalSeconds>60?3:2)+1)*(GameController.gameInstance.timeElapsed.TotalSeconds>60?0.3:0.2));
		Inlane=true;
		destroyed=false;
		isDestroyed=false;
		nextLane=0;
		nextLaneCounter=0;
		increasedSpeedcounter=0;
		speedIncreasedValue=0;
		indicatorLightCount=0;
		// Resetting the shared horn timer delays the next horn roll for all cars.
		counterLastHorn=100;
		velocity[0]=0;
		velocity[1]=0;
		velocity[2]=0;
		counterToChangeLane=10;
		// Chance that the car may change lanes on its own: never before 30 seconds, then 1 in 5, 1
		// in 4, 1 in 3 and 1 in 2 at the 60, 90, 120 and 180 second steps, and always after 180
		// seconds.
		turnPossible=GameController.gameInstance.timeElapsed.TotalSeconds < 30 ? false : GameController.gameInstance.timeElapsed.TotalSeconds<60 ? (Common.rand.Next(5)==0) : (GameController.gameInstance.timeElapsed.TotalSeconds<90 ? (Common.rand.Next(4)==0) : (GameController.gameInstance.timeElapsed.TotalSeconds<120?(Common.rand.Next(3)==0):(GameController.gameInstance.timeElapsed.TotalSeconds<180?(Common.rand.Next(2)==0):true)));

	}

	/// <summary>
	/// Draws the tyres, the body quad and, while a lane change is pending, a blinking indicator,
	/// each through its own full world matrix built from m_centre plus a local offset. It also sets
	/// destroyed when the car's segment index is below the hero's.
	/// </summary>
	public void Render(){
		RoadSegment roadSegment=null;
		if(roadIndex!=-1)
			roadSegment=GameController.gameInstance.roadSegmentList[roadIndex];
		else
			roadSegment=null;
		// Resets the shared transform state, since earlier draws of any object may have left
		// offsets, rotation or scale in it.
		GameController.setTranslate(0f,0f,0f);
		GameController.rotation.eulerAngles=new Vector3(0,-GameController.gameInstance.currentRotatedAngle,0);
		GameController.setScale(1f,1f,1f);
		// Lane value used to look up the per-lane sprite offsets; the switches handle only -3, -1,
		// +1 and +3, and any other value adds no offset.
		int renderLane=lane+(nextLaneCounter!=0?0:(nextLaneCounter>counterToChangeLane/2f?nextLane*2:0));
		switch(renderLane) {							
			case -3:
				GameController.translateVector.x+=0.25f;
				break;
			case -1:
				GameController.translateVector.x+=0.1f;
				break;
			case +1:
				GameController.translateVector.x+=0.2f;
				break;
			case +3:
				GameController.translateVector.x+=-0.3f;
				break;
		}

		// aheadOfStraightHero is set when the hero is on a straight piece and this car is on a piece
		// ahead of it, for example past a bend.
		bool aheadOfStraightHero = GameController.gameInstance.roadSegmentList[GameController.gameInstance.roadIndexOfHero].angle==0 && roadIndex>GameController.gameInstance.roadIndexOfHero;
		
		// Tyres are skipped only for a car whose heading differs from the hero's while it is ahead
		// of a hero on a straight, the case where the body uses the wide sprite below.
		if(currentRotatedAngle==GameController.gameInstance.currentRotatedAngle || !aheadOfStraightHero)
			RenderTyres();
		// RenderTyres changes translate, rotation and scale, so they are reset before the body is
		// drawn.
		GameController.setTranslate(0f,0f,0f);
		
		GameController.rotation.eulerAngles=new Vector3(0,-GameController.gameInstance.currentRotatedAngle,0);
		GameController.setScale(1f,1f,1f);
		switch(renderLane) {							
			case -3:
				GameController.translateVector.x+=0.25f;
				break;
			case -1:
				GameController.translateVector.x+=0.1f;
				break;
			case +1:
				GameController.translateVector.x+=-0.1f;
				break;
			case +3:
				GameController.translateVector.x+=-0.3f;
				break;
		}
		// Body quad 2 units wide and 2.8 tall, running from -0.8 below the centre to 2 above, with
		// corners in triangle-strip order.
		GameController.setVerticess(-1f,-0.8f,0,1f,-0.8f,0,-1f,2f,0,1,2f,0);
		// Colour bands 0 to 2 are drawn 10 percent larger in width and height.
		if(color<3) {
			GameController.setScale(1.1f,1.1f,1.0f);
		}
		float x=0;
		float y1=0;
		// A car ahead of a straight hero with a different heading uses the texture strip from u 0
		// to 122, stretched wider; a larger heading than the hero's turns it by 180 degrees to
		// mirror it.
		if(currentRotatedAngle>GameController.gameInstance.currentRotatedAngle && aheadOfStraightHero) {
			GameController.scaleVector.x*=1.6266667f;        
			GameController.scaleVector.y*=1.01f;        
			GameController.scaleVector.z*=1f;        
			x=0;
			y1=122;
			GameController.rotation.eulerAngles=new Vector3(0,-GameController.gameInstance.currentRotatedAngle+180f,0);
		}
		else if(currentRotatedAngle<GameController.gameInstance.currentRotatedAngle && aheadOfStraightHero) {
			GameController.scaleVector.x*=1.6266667f;        
			GameController.scaleVector.y*=1.01f;        
			GameController.scaleVector.z*=1f;        
			x=0;
			y1=122;			
		}
		else if((lane+(nextLaneCounter!=0?0:(nextLaneCounter>counterToChangeLane/2f?nextLane*2:0))==3 && currentRotatedAngle<=GameController.gameInstance.currentRotatedAngle) || (lane+(nextLaneCounter!=0?0:(nextLaneCounter>counterToChangeLane/2f?nextLane*2:0))==-3 && currentRotatedAngle<GameController.gameInstance.currentRotatedAngle)) {
			x=122;
			y1=194;
		}
		else if((lane+(nextLaneCounter!=0?0:(nextLaneCounter>counterToChangeLane/2f?nextLane*2:0))==1 && currentRotatedAngle<=GameController.gameInstance.currentRotatedAngle) || (lane+(nextLaneCounter!=0?0:(nextLaneCounter>counterToChangeLane/2f?nextLane*2:0))==-1 && currentRotatedAngle<GameController.gameInstance.currentRotatedAngle)) {
			x=194;
			y1=256;
			
		}
		else if((lane+(nextLaneCounter!=0?0:(nextLaneCounter>counterToChangeLane/2f?nextLane*2:0))==-3 && currentRotatedAngle>=GameController.gameInstance.currentRotatedAngle) || (lane+(nextLaneCounter!=0?0:(nextLaneCounter>counterToChangeLane/2f?nextLane*2:0))==3 && currentRotatedAngle>GameController.gameInstance.currentRotatedAngle)) {
			x=122;
			y1=194;
			GameController.rotation.eulerAngles=new Vector3(0,-GameController.gameInstance.currentRotatedAngle+180f,0);
		}
		else if((lane+(nextLaneCounter!=0?0:(nextLaneCounter>counterToChangeLane/2f?nextLane*2:0))==-1 && currentRotatedAngle>=GameController.gameInstance.currentRotatedAngle) || (lane+(nextLaneCounter!=0?0:(nextLaneCounter>counterToChangeLane/2f?nextLane*2:0))==1 && currentRotatedAngle>GameController.gameInstance.currentRotatedAngle)) {
			x=194;
			y1=256;
			GameController.rotation.eulerAngles=new Vector3(0,-GameController.gameInstance.currentRotatedAngle+180f,0);
		}
		
		// Each colour owns a 90-pixel band counted down from the top of a 1024-pixel texture; for
		// example, colour 2 gives a1 = 754 and d = 844, so v runs from 0.736 to 0.824.
		float a1=(1024f-(color+1)*90);	
		float d=(1024f-color*90);
		GameController.setTexCoords(x/256,a1/1024,y1/256,a1/1024,x/256,d/1024,y1/256,d/1024);
		// Turns the local offset in translateVector into x and z world offsets using
		// GameController's cached cosine and sine of the hero's angle.
		float changeInX=(GameController.translateVector.x*GameController.CosOfRotatedAngle+GameController.translateVector.z*GameController.SineOfRotatedAngle);
		float changeInZ=((GameController.translateVector.z*GameController.CosOfRotatedAngle+GameController.translateVector.x*GameController.SineOfRotatedAngle));
		
		Matrix4x4 ob=Matrix4x4.TRS(new Vector3(m_centre[0]+changeInX,m_centre[1]+GameController.translateVector.y,m_centre[2]+changeInZ),GameController.rotation,GameController.scaleVector);
		// GL.MultMatrix replaces the current model matrix, so every draw builds its complete
		// position, rotation and scale here.
		GL.MultMatrix(ob);
		
		GL.Begin(GL.TRIANGLE_STRIP);
		GL.Color(GameController.renderColorObject);
		GameController.globalGLDraw();
		GL.End();
		GameController.rotation.eulerAngles=new Vector3(0,-GameController.gameInstance.currentRotatedAngle,0);
		//backlight						
		GameController.setScale(1f,1f,1f);							
		// Small 0.6-unit quad for the indicator light.
		GameController.setVerticess(-0.3f,-0.3f,0,0.3f,-0.3f,0,-0.3f,0.3f,0,0.3f,0.3f,0);
		// Shown only in the waiting phase of a lane change, before the sideways slide starts.
		if(nextLaneCounter>counterToChangeLane) {
			indicatorLightCount++;
			// Change toward lower lane numbers: the light is placed to that side and lowered, then
			// raised and nudged per colour and lane to sit on that body sprite.
			if(nextLane==-1) {
				GameController.translateVector.x+=-0.6f;
				GameController.translateVector.y+=-0.5f;
				switch(color) {
				case 0:
					GameController.translateVector.y+=+0.2f;
					if(lane==3)
						GameController.translateVector.x+=+0.35f;
					break;
				case 1:
					GameController.translateVector.y+=+0.2f;
					if(lane==3)
						GameController.translateVector.x+=+0.35f;
					break;
				case 2:
					GameController.translateVector.y+=+0.2f;
					if(lane==3)
						GameController.translateVector.x+=+0.35f;
					break;
				case 3:
					GameController.translateVector.y+=+0.6f;
					if(lane==3)
						GameController.translateVector.x+=+0.15f;
					else if(lane==-1)
						GameController.translateVector.x+=-0.1f;

					break;
				case 4:
					GameController.translateVector.y+=+0.6f;
					if(lane==3)
						GameController.translateVector.x+=+0.3f;
					break;


				}
				
				
				// Seven-frame blink: frames 0 to 2 show one sprite, frames 3 and 4 show the other
				// at half size, and frames 5 and 6 draw nothing.
				switch(indicatorLightCount%7) {
				case 0:
				case 1:
				case 2:							
					
					GameController.setTexCoords(0.046875f,0.5078125f,0.21875f,0.5078125f,0.046875f,0.5488281f,0.21875f,0.5488281f);
					changeInX=(GameController.translateVector.x*GameController.CosOfRotatedAngle+GameController.translateVector.z*GameController.SineOfRotatedAngle);
					changeInZ=((GameController.translateVector.z*GameController.CosOfRotatedAngle+GameController.translateVector.x*GameController.SineOfRotatedAngle));
					
					
					
					ob=Matrix4x4.TRS(new Vector3(m_centre[0]+changeInX,m_centre[1]+GameController.translateVector.y,m_centre[2]+changeInZ),GameController.rotation,GameController.scaleVector);
					
					GL.MultMatrix(ob);
					
					
					GL.Begin(GL.TRIANGLE_STRIP);
					GL.Color(GameController.renderColorObject);
					GameController.globalGLDraw();
					GL.End();
					
					
					break;
				case 3:
				case 4:						
						// Scale was reset to 1 before the indicator, so halving here does not
						// build up across frames.
						GameController.scaleVector.x*=0.5f;
						GameController.scaleVector.y*=0.5f;					
					GameController.setTexCoords(0.5546875f,0.5078125f,0.7265625f,0.5078125f,0.5546875f,0.5488281f,0.7265625f,0.5488281f);
					changeInX=(GameController.translateVector.x*GameController.CosOfRotatedAngle+GameController.translateVector.z*GameController.SineOfRotatedAngle);
					changeInZ=((GameController.translateVector.z*GameController.CosOfRotatedAngle+GameController.translateVector.x*GameController.SineOfRotatedAngle));
					
					
					
					ob=Matrix4x4.TRS(new Vector3(m_centre[0]+changeInX,m_centre[1]+GameController.translateVector.y,m_centre[2]+changeInZ),GameController.rotation,GameController.scaleVector);
					
					GL.MultMatrix(ob);
					
					
					GL.Begin(GL.TRIANGLE_STRIP);
					GL.Color(GameController.renderColorObject);
					GameController.globalGLDraw();
					GL.End();
					
					
					break;
					
				}
				
			}
			else {
				// Change toward higher lane numbers, mirrored to the other side of the body.
				GameController.translateVector.x+=0.6f;
				GameController.translateVector.y+=-0.5f;
				switch(color) {
				case 0:
					GameController.translateVector.y+=+0.2f;
					if(lane==-3)
						GameController.translateVector.x+=+-0.3f;
					break;
				case 1:
					GameController.translateVector.y+=+0.2f;
					if(lane==-3)
						GameController.translateVector.x+=+-0.3f;
					break;
				case 2:
					GameController.translateVector.y+=+0.2f;
					if(lane==-3)
						GameController.translateVector.x+=+-0.3f;
					break;
				case 3:
					GameController.translateVector.y+=+0.6f;
					if(lane==-3)
						GameController.translateVector.x+=+-0.1f;
					else if(lane==1)
						GameController.translateVector.x+=+0.1f;
					break;
				case 4:
					GameController.translateVector.y+=+0.6f;
					if(lane==-3)
						GameController.translateVector.x+=+-0.2f;
					break;


				}
				switch(indicatorLightCount%7) {
				case 0:
				case 1:
				case 2:							
					
					GameController.setTexCoords(0.046875f,0.5078125f,0.21875f,0.5078125f,0.046875f,0.5488281f,0.21875f,0.5488281f);
					changeInX=(GameController.translateVector.x*GameController.CosOfRotatedAngle+GameController.translateVector.z*GameController.SineOfRotatedAngle);
					changeInZ=((GameController.translateVector.z*GameController.CosOfRotatedAngle+GameController.translateVector.x*GameController.SineOfRotatedAngle));
					
					
					
					ob=Matrix4x4.TRS(new Vector3(m_centre[0]+changeInX,m_centre[1]+GameController.translateVector.y,m_centre[2]+changeInZ),GameController.rotation,GameController.scaleVector);
					
					GL.MultMatrix(ob);
					
					
					GL.Begin(GL.TRIANGLE_STRIP);
					GL.Color(GameController.renderColorObject);
					GameController.globalGLDraw();
					GL.End();
					
					
					break;
				case 3:
				case 4:						
						GameController.scaleVector.x*=0.5f;
						GameController.scaleVector.y*=0.5f;					
					GameController.setTexCoords(0.5546875f,0.5078125f,0.7265625f,0.5078125f,0.5546875f,0.5488281f,0.7265625f,0.5488281f);
					changeInX=(GameController.translateVector.x*GameController.CosOfRotatedAngle+GameController.translateVector.z*GameController.SineOfRotatedAngle);
					changeInZ=((GameController.translateVector.z*GameController.CosOfRotatedAngle+GameController.translateVector.x*GameController.SineOfRotatedAngle));
					
					
					
					ob=Matrix4x4.TRS(new Vector3(m_centre[0]+changeInX,m_centre[1]+GameController.translateVector.y,m_centre[2]+changeInZ),GameController.rotation,GameController.scaleVector);
					
					GL.MultMatrix(ob);
					
					
					GL.Begin(GL.TRIANGLE_STRIP);
					GL.Color(GameController.renderColorObject);
					GameController.globalGLDraw();
					GL.End();
					
					
					break;
					
				}
				
			}
		}
		// Once the hero's segment index passes this car's, the car flags itself for removal.
		if(roadIndex<GameController.gameInstance.roadIndexOfHero)
			destroyed=true;
	}
	/// <summary>
	/// Draws three tyres as small quads on top of the shared translate left by Render, with
	/// per-lane texture frames and per-colour, per-lane offsets. It changes translate, scale and,
	/// for lanes -1 and -3, rotation, which is why Render resets them afterwards.
	/// </summary>
	public void RenderTyres() {											
		GameController.setVerticess(-0.1f,-0.2f,0,0.1f,-0.2f,0,-0.1f,0.2f,0,0.1f,0.2f,0);						
		// Base offset shared by all tyres, before the per-lane adjustment below.
		GameController.translateVector.x+=0.1f;
		GameController.translateVector.y+=-0.2f;
		switch(lane+(nextLaneCounter!=0?0:(nextLaneCounter>counterToChangeLane/2f?nextLane*2:0))) {							
			case -3:
				GameController.translateVector.x+=-0.18f;
				GameController.translateVector.y+=-0.16f;
				break;
			case -1:
				GameController.translateVector.x+=-0.015f;
				GameController.translateVector.y+=-0.1f;
				break;
			case +1:
				GameController.translateVector.x+=+0.03f;
				GameController.translateVector.y+=-0.1f;
				break;
			case +3:
				GameController.translateVector.x+=-0.22f;
				GameController.translateVector.y+=-0.16f;
				break;
		}

		float a1,b1,c1,d1;
		a1=0;b1=0;c1=0;d1=0;

		// Lanes 3 and -1 share the sprite row from v 37 to 85 with 34-pixel frames, and lanes 1
		// and -3 share the row from v 108 to 156 with 30-pixel frames; the negative lane of each
		// pair is turned 180 degrees to mirror it.
		switch(lane+(nextLaneCounter!=0?0:(nextLaneCounter>counterToChangeLane/2f?nextLane*2:0))) {							
			case 3:																							
				c1=85;
				d1=37;
				// Three animation frames, each held for two steps of tyreMotion.
				switch((tyreMotion%6)) {
				case 0:
				case 1:
					a1=56;
					b1=90;	
					break;
				case 2:
				case 3:
					a1=111;
					b1=145;
					break;
					
				case 4:
				case 5:
					a1=166;
					b1=200;	
					break;
					
				}
					break;		

			case 1:	
				switch((tyreMotion%6)) {
				case 0:
				case 1:
					a1=58;
					b1=88;
					break;
				case 2:
				case 3:
					a1=113;
					b1=143;	
					break;
					
				case 4:
				case 5:
					a1=168;
					b1=198;	
					break;
					
				}
				c1=156;
				d1=108;
						break;	
			
			case -1:
				c1=85;
				d1=37;
				switch((tyreMotion%6)) {
				case 0:
				case 1:
					a1=56;
					b1=90;	
					break;
				case 2:
				case 3:
					a1=111;
					b1=145;
					break;
					
				case 4:
				case 5:
					a1=166;
					b1=200;	
					break;
					
				}
				// Mirrors the lane 3 tyre sprite for lane -1.
				GameController.rotation.eulerAngles=new Vector3(0,-GameController.gameInstance.currentRotatedAngle+180f,0);						
						break;
			case -3:
				switch((tyreMotion%6)) {
				case 0:
				case 1:
					a1=58;
					b1=88;
					break;
				case 2:
				case 3:
					a1=113;
					b1=143;	
					break;
					
				case 4:
				case 5:
					a1=168;
					b1=198;	
					break;
					
				}
				c1=156;
				d1=108;
				GameController.rotation.eulerAngles=new Vector3(0,-GameController.gameInstance.currentRotatedAngle+180f,0);
				break;
				
				
		}
		// Frame columns a1 to b1 are in a 256-pixel width and rows c1 to d1 in a 1024-pixel
		// height, matching the body texture's layout.
		GameController.setTexCoords(a1/256f,d1/1024f,b1/256f,d1/1024f,a1/256f,c1/1024f,b1/256f,c1/1024f);
		// Offsets add up across the loop: each tyre's position is taken from the previous tyre's,
		// so the three steps for one colour and lane must be changed together.
		for(int i=0;i<3;i++) {
			switch(color) {
			case 4:
				switch((lane+(nextLaneCounter!=0?0:(nextLaneCounter>counterToChangeLane/2f?nextLane*2:0)))) {
					case 3:
						switch(i) {
						case 0:
							GameController.translateVector.x+=-0.35f;
							GameController.translateVector.y+=+0.55f;
							break;
						case 1:
							GameController.translateVector.x+=1.03f;
							break;
						case 2:
							GameController.translateVector.x+=-1.28f;
							GameController.translateVector.y+=+0.71f;
							// The third tyre is drawn at three quarters size, and that scale stays
							// in effect until Render resets it.
							GameController.scaleVector.x*=0.75f;
							GameController.scaleVector.y*=0.75f;
							break;
						}
						
						break;
					case 1:
						switch(i) {
						case 0:
							GameController.translateVector.x+=-1.1f;
							GameController.translateVector.y+=+0.51f;
							break;
						case 1:
							GameController.translateVector.x+=1.155f;
							break;
						case 2:
							GameController.translateVector.x+=-1.18f;
							GameController.translateVector.y+=+0.65f;
							GameController.scaleVector.x*=0.75f;
							GameController.scaleVector.y*=0.75f;
							break;
						}
						break;
					case -1:
						switch(i) {
						case 0:
							GameController.translateVector.x+=-0.557f;
							GameController.translateVector.y+=+0.56f;
							break;
						case 1:
							GameController.translateVector.x+=1.11f;
							GameController.translateVector.y+=-0.07f;
							break;
						case 2:
							GameController.translateVector.x+=0.04f;
							GameController.translateVector.y+=+0.66f;
							GameController.scaleVector.x*=0.75f;
							GameController.scaleVector.y*=0.75f;
							break;
						}
						
						break;
					case -3:
						switch(i) {
						case 0:
							GameController.translateVector.x+=-0.48f;
							GameController.translateVector.y+=+0.55f;
							break;
						case 1:
							GameController.translateVector.x+=1.04f;
							GameController.translateVector.y+=-0.01f;
							break;
						case 2:
							GameController.translateVector.x+=0.24f;
							GameController.translateVector.y+=+0.72f;
							GameController.scaleVector.x*=0.75f;
							GameController.scaleVector.y*=0.75f;
							break;
						}
						break;	
					}
				break;
			case 3:
							switch(lane+(nextLaneCounter!=0?0:(nextLaneCounter>counterToChangeLane/2f?nextLane*2:0))) {
								case 3:
									switch(i) {
					case 0:
						GameController.translateVector.x+=-0.52f;
						GameController.translateVector.y+=+0.6f;
						break;
					case 1:
						GameController.translateVector.x+=1.13f;
						GameController.translateVector.y+=+0f;
						break;
					case 2:
						GameController.translateVector.x+=-1.35f;
						GameController.translateVector.y+=+0.55f;
						GameController.scaleVector.x*=0.75f;
						GameController.scaleVector.y*=0.75f;
						break;
					}

										break;
									case 1:
										switch(i) {
					case 0:
						GameController.translateVector.x+=-1.215f;
						GameController.translateVector.y+=+0.41f;
						break;
					case 1:
						GameController.translateVector.x+=1.155f;
						break;
					case 2:
						GameController.translateVector.x+=-1.18f;
						GameController.translateVector.y+=+0.6f;
						GameController.scaleVector.x*=0.75f;
						GameController.scaleVector.y*=0.75f;
						break;
					}
										break;
									case -1:
										switch(i) {
					case 0:
						GameController.translateVector.x+=-0.41f;
						GameController.translateVector.y+=+0.56f;
						break;
					case 1:
						GameController.translateVector.x+=1.11f;
						GameController.translateVector.y+=-0.07f;
						break;
					case 2:
						GameController.translateVector.x+=0.03f;
						GameController.translateVector.y+=+0.61f;
						GameController.scaleVector.x*=0.75f;
						GameController.scaleVector.y*=0.75f;
						break;
					}
										break;
								case -3:
					switch(i) {
					case 0:
						GameController.translateVector.x+=-0.34f;
						GameController.translateVector.y+=+0.61f;
						break;
					case 1:
						GameController.translateVector.x+=1.04f;
						GameController.translateVector.y+=-0.01f;
						break;
					case 2:
						GameController.translateVector.x+=0.223f;
						GameController.translateVector.y+=+0.55f;
						GameController.scaleVector.x*=0.75f;
						GameController.scaleVector.y*=0.75f;
						break;
					}
					break;

						
					}
				break;
			case 2: 
							switch(lane+(nextLaneCounter!=0?0:(nextLaneCounter>counterToChangeLane/2f?nextLane*2:0))) {
								case 3:
									switch(i) {
					case 0:
						GameController.addTranslate(-0.46f,+0.45f,0);
						break;
					case 1:
						GameController.addTranslate(1.13f,+0.1f,0);
						break;
					case 2:
						GameController.addTranslate(-1.4f,+0.5f,0);
						GameController.multiplyScale(0.75f,0.75f,1);
						break;
					}
										break;
									case 1:
										switch(i) {
					case 0:
						GameController.addTranslate(-0.745f,+0.115f,0);
						break;
					case 1:
						GameController.addTranslate(1.155f,+0,0f);
						break;
					case 2:
						GameController.addTranslate(-1.2f,+0.61f,0f);
						GameController.multiplyScale(0.75f,0.75f,1);
						break;
					}
										break;
									case -1:
										switch(i) {
					case 0:
						GameController.addTranslate(-0.57f,+0.18f,0f);
						break;
					case 1:
						GameController.addTranslate(1.11f,-0.07f,0f);
						break;
					case 2:
						GameController.addTranslate(0.03f,+0.6f,0f);
						GameController.multiplyScale(0.75f,0.75f,1);
						break;
					}
										break;
								case -3:
					switch(i) {
					case 0:
						GameController.addTranslate(-0.4f,+0.21f,0f);
						break;
					case 1:
						GameController.addTranslate(1.04f,+0.29f,0f);
						break;
					case 2:
						GameController.addTranslate(0.263f,+0.53f,0f);
						GameController.multiplyScale(0.75f,0.75f,1);
						break;
					}
					break;	
					
						
					}				
				break;	
			case 1:
				switch(lane+(nextLaneCounter!=0?0:(nextLaneCounter>counterToChangeLane/2f?nextLane*2:0))) {
					case 3:
					switch(i) {
					case 0:
						GameController.addTranslate(-0.36f,+0.25f,0);
						break;
					case 1:
						GameController.addTranslate(1.13f,+0.1f,0);
						break;
					case 2:
						GameController.addTranslate(-1.5f,+0.85f,0);
						GameController.multiplyScale(0.75f,0.75f,1);
						break;
					}
					break;
				case 1:
						switch(i) {
							case 0:
								GameController.addTranslate(-0.745f,+0.015f,0f);
								break;
							case 1:
								GameController.addTranslate(1.155f,+0,0f);
								break;
							case 2:
								GameController.addTranslate(-1.2f,+0.61f,0f);
								GameController.multiplyScale(0.75f,0.75f,1);
								break;
						}
						break;
				case -1:
						switch(i) {
							case 0:
								GameController.addTranslate(-0.57f,+0.08f,0f);
								break;
							case 1:
								GameController.addTranslate(1.11f,-0.07f,0f);
								break;
							case 2:
								GameController.addTranslate(0.03f,+0.6f,0f);
								GameController.multiplyScale(0.75f,0.75f,1);
								break;
						}
						break;
				case -3:
					switch(i) {
						case 0:
							GameController.addTranslate(-0.49f,+0.11f,0);
							break;
						case 1:
							GameController.addTranslate(1.04f,+0.19f,0);
							break;
						case 2:
							GameController.addTranslate(0.333f,+0.88f,0f);
							GameController.multiplyScale(0.75f,0.75f,1);
							break;
					}
					break;	
					
						
					}
				break;	
			case 0:
				switch(lane+(nextLaneCounter!=0?0:(nextLaneCounter>counterToChangeLane/2f?nextLane*2:0))) {
					case 3:
							switch(i) {
					case 0:
						GameController.addTranslate(-0.35f,+0.1f,0);
						break;
					case 1:
						GameController.addTranslate(1.13f,+0f,0);
						break;
					case 2:
						GameController.addTranslate(-1.37f,+0.54f,0f);
						GameController.multiplyScale(0.75f,0.75f,1);
						break;
					}
					break;
				case 1:
						switch(i) {
							case 0:
								GameController.addTranslate(-0.71f,+0f,0f);
								break;
							case 1:
								GameController.addTranslate(0.955f,+0,0f);
								break;
							case 2:
								GameController.addTranslate(-1.18f,+0.57f,0f);
								GameController.multiplyScale(0.75f,0.75f,1);
								break;
						}
						break;
				case -1:
						switch(i) {
							case 0:
								GameController.addTranslate(-0.612f,+0.12f,0f);
								break;
							case 1:
								GameController.addTranslate(0.91f,-0.07f,0f);
								break;
							case 2:
								GameController.addTranslate(0.03f,+0.5f,0f);
								GameController.multiplyScale(0.75f,0.75f,1);
								break;
						}
						break;
				case -3:
					switch(i) {
						case 0:
							GameController.addTranslate(-0.5f,+0.1f,0f);
							break;
						case 1:
							GameController.addTranslate(1.04f,-0.01f,0f);
							break;
						case 2:
							GameController.addTranslate(0.225f,+0.55f,0);
							GameController.multiplyScale(0.75f,0.75f,1);
							break;
					}
					break;	
					}				
				break;																
			}
			// Same local-to-world offset conversion as in Render, done once per tyre after its
			// offset has been added.
			float changeInX=(GameController.translateVector.x*GameController.CosOfRotatedAngle+GameController.translateVector.z*GameController.SineOfRotatedAngle);
			float changeInZ=((GameController.translateVector.z*GameController.CosOfRotatedAngle+GameController.translateVector.x*GameController.SineOfRotatedAngle));
			
			Matrix4x4 ob=Matrix4x4.TRS(new Vector3(m_centre[0]+changeInX,m_centre[1]+GameController.translateVector.y,m_centre[2]+changeInZ),GameController.rotation,GameController.scaleVector);
			GL.MultMatrix(ob);
			
			GL.Begin(GL.TRIANGLE_STRIP);
			GL.Color(GameController.renderColorObject);
			GameController.globalGLDraw();
			GL.End();
		}
		// Kept below 24 so the counter never overflows; the wrap at 24 is a multiple of 6, so
		// the frame sequence runs on evenly at the wrap.
		tyreMotion++;
		tyreMotion%=24;
	}
	
	/// <summary>
	/// Runs one movement step: horn timing, ending a speed boost, the airborne arc after a contact,
	/// finding the car's segment, lane changes, moving along a straight or around a curve, and
	/// undoing the move if it overlaps another car. It returns early when no segment holds the car,
	/// when the car is past segment 4, or on a collision.
	/// </summary>
	public void AdjustPositions() {
		// The post-decrement tests the old value; because the timer is static, calls on every car
		// count it down, and after each roll it waits 400 more decrements.
		if(counterLastHorn--<=0) {
			if(Common.rand.Next(30)==0) {
				// Rand.Next(3)/10 is 0, 0.1 or 0.2, so pitch is 0.9, 1.0 or 1.1.
				AudioManager.instance.horn1.pitch=0.9f+(Common.rand.Next(3)/10f);
				AudioManager.instance.horn1.volume=0.2f;
				AudioManager.instance.horn1.Play();

			}
			else if(Common.rand.Next(70)==1){
				AudioManager.instance.horn2.pitch=0.9f+(Common.rand.Next(3)/10f);
				AudioManager.instance.horn2.volume=0.2f;
				AudioManager.instance.horn2.Play();
			}
			counterLastHorn=400;
		}
		// When the countdown reaches 0, the boost amount is taken back off speed.
		if(increasedSpeedcounter!=0){
			increasedSpeedcounter--;
			if(increasedSpeedcounter==0){
				speed-=speedIncreasedValue;
			}
		}
		// Airborne arc: gravity -1.5 is added to the height step and the vertical velocity each
		// call. From startContact's vertical velocity of 4, the height goes -4.5, -2.0, -1.0,
		// -1.5, -3.5, and then to -7.0, which is clamped to -4.5 with the velocity cleared.
		if(velocity[1]!=0 || m_centre[1]>-4.5) {
			float g=-1.5f; 
			m_centre[1]+=g+velocity[1];
			velocity[1]+=g;    
			m_centre[0]+=velocity[0];
			velocity[0]+=g;    
			m_centre[2]+=velocity[2];
			velocity[2]+=-1*g;  
			if(m_centre[1]<-4.5) {
				m_centre[1]=-4.5f;
				velocity[1]=0;
			}
			
		}
		else if(isDestroyed) {
			destroyed=true;
		}
		else {
			// Finds the first segment whose area holds the car's position, scanning from index 0.
			for(int n=0;n<GameController.gameInstance.roadSegmentList.Count;n++) {
				if(GameController.gameInstance.checkPointLiesWithinRoadSegment(n,m_centre)) {
					roadIndex=n;
					break;
				}
				// If no segment holds the exact point, it tries again 0.1 units over in x and z;
				// if that also fails, roadIndex becomes -1 and the car does not move this step.
				if(n==GameController.gameInstance.roadSegmentList.Count-1) {
					for(int n1=0;n1<GameController.gameInstance.roadSegmentList.Count;n1++) {
						float [] m_centre1=new float[]{m_centre[0]+0.1f,m_centre[1],m_centre[2]+0.1f};
						if(GameController.gameInstance.checkPointLiesWithinRoadSegment(n1,m_centre1)) {
							roadIndex=n1;
							break;
						}
						else if(n1==GameController.gameInstance.roadSegmentList.Count-1) {
							roadIndex=-1;
							return;
						}
					}
				}
			}
			// Only cars in the first five segments move or change lanes.
			if(roadIndex>4)
				return;
			RoadSegment roadSegment=GameController.gameInstance.roadSegmentList[roadIndex];
			// Random lane changes start only on a straight among the first two segments, when no
			// change is pending and the car is allowed to turn; the chance per call is 1 in 60,
			// 50, 40 or 30 as the game goes on.
			if(nextLaneCounter==0 && roadIndex<2 && roadSegment.angle==0 && turnPossible) {
				int g=GameController.gameInstance.timeElapsed.TotalSeconds<60?Common.rand.Next(60):GameController.gameInstance.timeElapsed.TotalSeconds<90?Common.rand.Next(50):GameController.gameInstance.timeElapsed.TotalSeconds<120?Common.rand.Next(40):GameController.gameInstance.timeElapsed.TotalSeconds<180?Common.rand.Next(30):Common.rand.Next(30);
				if(g==0) {
					// The countdown length shrinks with time, from 60 to 30 calls, and half of it
					// is spent waiting with the indicator on.
					nextLaneCounter=GameController.gameInstance.timeElapsed.TotalSeconds<60?60:GameController.gameInstance.timeElapsed.TotalSeconds<90?50:GameController.gameInstance.timeElapsed.TotalSeconds<120?40:GameController.gameInstance.timeElapsed.TotalSeconds<180?30:30;
					counterToChangeLane=nextLaneCounter/2;
					// Edge lanes can only move inward, and middle lanes pick either direction.
					if(lane==-3)
						nextLane=1;
					else if(lane==3)
						nextLane=-1;
					else
						nextLane+=(Common.rand.Next(2)==0)?1:-1;
				}
			}
			// Sliding phase: each call moves the car 2/counterToChangeLane sideways. For example,
			// a countdown of 60 gives 30 waiting calls and then 30 slides of about 0.067 each, two
			// units in total.
			if(nextLaneCounter<=counterToChangeLane && nextLane!=0) {
				nextLaneCounter--;
				changeLane();
				if(nextLaneCounter==0) {
					// The lane number changes only when the slide is complete, so Render uses the
					// old lane's sprite for the whole slide.
					lane+=nextLane*2;
					nextLane=0;
					if(nextLane%3!=0 && nextLane!=-1 && nextLane!=1)
						nextLane=0;
				}
			}
			else if(nextLaneCounter!=0) {
				nextLaneCounter--;
			}
			// Angular step = arc length / radius, converted to degrees. For example, speed 0.4 at
			// radius 10 gives 0.2 / 10 = 0.02 rad, about 1.146 degrees per call.
			if(roadSegment.angle>0) {
				angularVelocity=(float)(((speed/2)/System.Math.Sqrt(System.Math.Pow(m_centre[0]-roadSegment.outerSquareVertices[1,0],2)+System.Math.Pow(m_centre[2]-roadSegment.outerSquareVertices[1,2],2))));
				angularVelocity*=57.29578f;
			}
			else if(roadSegment.angle<0) {
				angularVelocity=(float)(((speed/2)/System.Math.Sqrt(System.Math.Pow(m_centre[0]-roadSegment.outerSquareVertices[0,0],2)+System.Math.Pow(m_centre[2]-roadSegment.outerSquareVertices[0,2],2))));
				angularVelocity*=-57.29578f;
			}
			else {
				angularVelocity=0;
				// On a straight, the heading snaps to the segment's angle.
				currentRotatedAngle=roadSegment.overallAngleAtTimeOfCreation;
			}										
			roadSegment=GameController.gameInstance.roadSegmentList[roadIndex];
			// Saved after the lane-change slide, so a collision takes back only the forward move.
			prevM_centre[0]=m_centre[0];
			prevM_centre[1]=m_centre[1];
			prevM_centre[2]=m_centre[2];
			float x1=m_centre[0];
			float z1=m_centre[2];
			// Turns the car about the same pivot vertex that the angular step was measured from.
			if(roadSegment.angle>0) {
				float x2=roadSegment.outerSquareVertices[1,0];
				float z2=roadSegment.outerSquareVertices[1,2];
				float xChange=x1-x2;
				float zChange=z1-z2;
				float xnew=(float)(x2+xChange*System.Math.Cos(Common.DEGREES_TO_RADIANS(angularVelocity))-zChange*System.Math.Sin(Common.DEGREES_TO_RADIANS(angularVelocity)));
				float znew=(float)(z2+(xChange*System.Math.Sin(Common.DEGREES_TO_RADIANS(angularVelocity))+zChange*System.Math.Cos(Common.DEGREES_TO_RADIANS(angularVelocity))));
				m_centre[0]=xnew;
				m_centre[2]=znew;
			}
			else if (roadSegment.angle<0) {
				float x2=roadSegment.outerSquareVertices[0,0];
				float z2=roadSegment.outerSquareVertices[0,2];
				float xChange=x1-x2;
				float zChange=z1-z2;
				float xnew=(float)(x2+xChange*System.Math.Cos(Common.DEGREES_TO_RADIANS(angularVelocity))-zChange*System.Math.Sin(Common.DEGREES_TO_RADIANS(angularVelocity)));
				float znew=(float)(z2+(xChange*System.Math.Sin(Common.DEGREES_TO_RADIANS(angularVelocity))+zChange*System.Math.Cos(Common.DEGREES_TO_RADIANS(angularVelocity))));
				m_centre[0]=xnew;
				m_centre[2]=znew;
				
			}
			else {
				// Straight move of speed/2 along the segment's forward direction.
				m_centre[2]-=(float)((speed/2)*System.Math.Cos(Common.DEGREES_TO_RADIANS(roadSegment.overallAngleAtTimeOfCreation)));
				m_centre[0]+=(float)((speed/2)*System.Math.Sin(Common.DEGREES_TO_RADIANS(roadSegment.overallAngleAtTimeOfCreation)));			
			}

			// Checks the moved car against every other car; on the first overlap it may start a
			// lane change and then returns to its saved position.
			for(int n=0;n<GameController.gameInstance.otherCarList.Count;n++)
			{
				OtherCars o2=GameController.gameInstance.otherCarList[n];
				if (o2==this)
					continue;
				a.c[0]=o2.m_centre[0];
				a.c[1]=o2.m_centre[1];
				a.c[2]=o2.m_centre[2];
				a.r[0]=0.85f;
				a.r[1]=0.35f;
				a.r[2]=1.5f;
				OtherCars.b.c[0]=m_centre[0];
				OtherCars.b.c[1]=m_centre[1];
				OtherCars.b.c[2]=m_centre[2];
				OtherCars.b.r[0]=0.85f;
				OtherCars.b.r[1]=0.35f;
				OtherCars.b.r[2]=1.5f;
				if(GameController.gameInstance.testAABBAABB(a,OtherCars.b))
				{
					// A blocked car with no change pending starts one, with the same timing and
					// lane rules as a random change.
					if(nextLaneCounter==0)
					{	
						nextLaneCounter=GameController.gameInstance.timeElapsed.TotalSeconds<60?60:GameController.gameInstance.timeElapsed.TotalSeconds<90?50:GameController.gameInstance.timeElapsed.TotalSeconds<120?40:GameController.gameInstance.timeElapsed.TotalSeconds<180?30:30;
						counterToChangeLane=nextLaneCounter/2;
						if(lane==-3)
							nextLane=1;
						else if(lane==3)
							nextLane=-1;
						else
							nextLane+=(Common.rand.Next(2)==0)?1:-1;
					}
					m_centre[0]=prevM_centre[0];
					m_centre[1]=prevM_centre[1];
					m_centre[2]=prevM_centre[2];
					
					// Returning here also skips the heading update, so the heading stays matched
					// to the position that was restored.
					return;
					
				}
				
			}
			currentRotatedAngle+=angularVelocity;
		}		
		// Keeps the car from ending a step below ground height.
		if(m_centre[1]<-4.5f)
			m_centre[1]=-4.5f;
	}
	/// <summary>
	/// Moves the car one slide step sideways along (cos, sin) of its heading, the same direction
	/// the constructor used for the lane offset.
	/// </summary>
	public void changeLane() {											
		m_centre[2]+=(float)(((nextLane*2d/counterToChangeLane)*System.Math.Sin(Common.DEGREES_TO_RADIANS(currentRotatedAngle))));
		m_centre[0]+=(float)(((nextLane*2d/counterToChangeLane)*System.Math.Cos(Common.DEGREES_TO_RADIANS(currentRotatedAngle))));
		
	}
	/// <summary>
	/// Flags the car and launches it: vertical velocity 4, with x and z velocities each from -0.18
	/// to 0.18 in steps of 0.02. AdjustPositions then runs the arc and sets destroyed after
	/// landing.
	/// </summary>
	public void startContact() {		
		isDestroyed=true;
		velocity[0]=(float)(((Common.rand.Next(2)==0)?0.2:-0.2)*(Common.rand.Next(10))/10);
		velocity[1]=4f;
		velocity[2]=(float)(((Common.rand.Next(2)==0)?0.2:-0.2)*(Common.rand.Next(10))/10);
		
	}
	public void endContact() {
		
	}
	public void destroyBody() {
	}
}
