/*
 * Places a roadside object of type 0, 1 or 2 on a road segment, draws it each frame, and marks it
 * destroyed once it has been passed. The constructor works out m_centre from the segment's two
 * outer vertices, the lane offset and the distance. Render loads quad vertices, texture
 * coordinates and a translate/rotate/scale into GameController's shared state, then emits one GL
 * triangle strip. AdjustPositions sets destroyed, either when enough distance is covered (type 0)
 * or when the segment leaves roadSegmentList (other types).
 */
using System;
using UnityEngine;

public class Flag : Car {


	public float angularVelocity;
	public float speed;
	public int  color=0;
	/// <summary>
	/// Spans u from 0 to 0.25390625 over the full v range, the same strip Render passes for
	/// non-snow locations; texCoords2 covers the adjacent strip that Render uses for snow.
	/// </summary>
	public static float[] texCoords = { 0.0f, 0f, 0.25390625f, 0.0f, 0.0f, 1.0f , 0.25390625f, 1.0f } ;
	public static float[] texCoords2 = { 0.25390625f, 0f, 0.49609375f, 0.0f, 0.25390625f, 1.0f , 0.49609375f, 1.0f } ;
	public float currentRotatedAngle;
	public int increasedSpeedcounter=0;
	public float speedIncreasedValue=0;
	public bool isDestroyed = false;

	public int m_type;
	public int m_distance;
	public string player_name;

	public RoadSegment roadSegment;

	private int imageIndexCtr; 

	/// <summary>
	/// For a straight segment (angle 0), distance is a length along the road. For a curved segment
	/// it is a number of degrees to rotate about one of the segment's outer vertices.
	/// </summary>
	public Flag(int roadLane, int roadSegmentIndex, float distance, int type) {
		m_type = type;
		lane = roadLane;
		roadIndex = roadSegmentIndex;
		roadSegment = GameController.gameInstance.roadSegmentList [roadIndex];
		if (roadSegment.angle == 0) {
			// Starts from the midpoint of outer vertices 0 and 1, then shifts by lane along (cos
			// a, sin a), where a is the segment heading.
			m_centre [2] = (float)((roadSegment.outerSquareVertices [0, 2] + roadSegment.outerSquareVertices [1, 2]) / 2d);
			m_centre [0] = (float)((roadSegment.outerSquareVertices [0, 0] + roadSegment.outerSquareVertices [1, 0]) / 2d);
			m_centre [0] += (float)(lane * Math.Cos (Common.DEGREES_TO_RADIANS (roadSegment.overallAngleAtTimeOfCreation)));
			m_centre [2] += (float)(lane * Math.Sin (Common.DEGREES_TO_RADIANS (roadSegment.overallAngleAtTimeOfCreation)));
			// Distance moves along (sin a, -cos a), perpendicular to the lane offset. At a = 0,
			// lane adds to x and distance subtracts from z.
			m_centre [2] -= (float)(distance * Math.Cos (Common.DEGREES_TO_RADIANS (roadSegment.overallAngleAtTimeOfCreation)));
			m_centre [0] += (float)(distance * Math.Sin (Common.DEGREES_TO_RADIANS (roadSegment.overallAngleAtTimeOfCreation)));
			m_centre [1] = -4.5f;
		} else {
			m_centre [1] = -4.5f;
			m_centre [2] = (float)((roadSegment.outerSquareVertices [0, 2] + roadSegment.outerSquareVertices [1, 2]) / 2d);
			m_centre [0] = (float)((roadSegment.outerSquareVertices [0, 0] + roadSegment.outerSquareVertices [1, 0]) / 2d);
			m_centre [0] += (float)(lane * Math.Cos (Common.DEGREES_TO_RADIANS (roadSegment.overallAngleAtTimeOfCreation)));
			m_centre [2] += (float)(lane * Math.Sin (Common.DEGREES_TO_RADIANS (roadSegment.overallAngleAtTimeOfCreation)));
			float x = m_centre[0];
			float z = m_centre[2];

			// A positive angle pivots about vertex 1 and a negative one about vertex 0, using a
			// standard 2D rotation in the x-z plane. For example, distance 90 turns a local offset
			// of (1, 0) into (0, 1).
			if(roadSegment.angle >0f ) {
				float p1x = roadSegment.outerSquareVertices[1, 0];
				float p1z = roadSegment.outerSquareVertices [1, 2];
				
				float localX = x - p1x;
				float localZ = z - p1z;
				float tempX = (float)(p1x + localX * Math.Cos(Common.DEGREES_TO_RADIANS(distance)) - localZ * Math.Sin(Common.DEGREES_TO_RADIANS(distance)));
				float tempZ = (float)(p1z + ( localX * Math.Sin(Common.DEGREES_TO_RADIANS(distance)) + localZ * Math.Cos(Common.DEGREES_TO_RADIANS(distance))));
				
				m_centre [0] = tempX;
				m_centre [2] = tempZ;
				
			}else if(roadSegment.angle <0f) {
				m_centre[1] = -4.5f;

				float p1x = roadSegment.outerSquareVertices[0, 0];
				float p1z = roadSegment.outerSquareVertices [0, 2];
				
				float localX = x - p1x;
				float localZ = z - p1z;
				float tempX = (float)(p1x + localX * Math.Cos(Common.DEGREES_TO_RADIANS(distance)) - localZ * Math.Sin(Common.DEGREES_TO_RADIANS(distance)));
				float tempZ = (float)(p1z + ( localX * Math.Sin(Common.DEGREES_TO_RADIANS(distance)) + localZ * Math.Cos(Common.DEGREES_TO_RADIANS(distance))));
				
				m_centre [0] = tempX;
				m_centre [2] = tempZ;
			}
			
		}
		imageIndexCtr = 0;

		// Adds distance to the heading. On curved segments this is the extra turn in degrees, so
		// the object faces along the curve.
		currentRotatedAngle = roadSegment.overallAngleAtTimeOfCreation+distance;
		color = 0;
		Inlane = true;
		destroyed = false;
		isDestroyed = false;
		increasedSpeedcounter = 0;
		speedIncreasedValue = 0;
	}

	
	/// <summary>
	/// Type 0 is an upright quad turned by the game's current rotation, type 1 a quad turned to the
	/// segment heading, and type 2 a flat quad lying in the y = -5 plane.
	/// </summary>
	public void Render() {
		if (m_type == 0) {
			// Snow locations use alpha 0.9 and the second texture strip; other locations use alpha
			// 0.8 and the first strip.
			if(GameController.locationIndex == Common.LOCATION_INDEX_SNOW)
			{
				GameController.setColor(1f, 1f, 1f,0.9f);
			}else{
				GameController.setColor(1f, 1f, 1f,0.8f);
			}

			RenderingEngine.rdrEngine.setMaterialPass(21);
			GameController.setVerticess(-5, 0, 0, 5, 0, 0, -5, 10, 0, 5,10 ,0);
			if(GameController.locationIndex == Common.LOCATION_INDEX_SNOW)
			{
				GameController.setTexCoords(0.25390625f, 0f, 0.49609375f, 0.0f, 0.25390625f, 1.0f , 0.49609375f, 1.0f);
			}else{
				GameController.setTexCoords(0.0f, 0f, 0.25390625f, 0.0f, 0.0f, 1.0f , 0.25390625f, 1.0f);
			}
			// The quad spans y 0 to 10, so it is raised 4 above m_centre's height of -4.5.
			GameController.setTranslate (m_centre [0], m_centre [1] + 4, m_centre [2]);
			GameController.rotation.eulerAngles = new Vector3 (0, -GameController.gameInstance.currentRotatedAngle, 0);
			/** change scale of flags according to color **/
			if(color == 2)
			{
				GameController.setScale (1.1f, 2f, 1.0f);
			}else{
				GameController.setScale (1f, 1f, 1.0f);
			}


			
			// TRS applies scale, then rotation, then translation, and GL.MultMatrix multiplies the
			// result into the current GL matrix.
			Matrix4x4 modelMatrix = Matrix4x4.TRS(GameController.translateVector,
			                                      GameController.rotation,
			                                      GameController.scaleVector);
			
			GL.MultMatrix(modelMatrix);
			GL.Begin (GL.TRIANGLE_STRIP);
			GL.Color(GameController.renderColorObject);
			GameController.globalGLDraw ();
			GL.End ();
			
			// Resets the shared colour to opaque white so that later draws are not tinted or
			// faded.
			GameController.setColor(1f, 1f, 1f,1.0f);

		} else if(m_type == 1){
			GameController.setVerticess (-4.0f, -1.8f, 0.0f, 4.0f, -1.8f, 0.0f, -4.0f, 1.8f, 0.0f, 4.0f, 1.8f, 0.0f);
			GameController.setTexCoords (0.0f, 0f, 1.0f, 0.0f, 0.0f, 1.0f, 1.0f, 1.0f);
			
			RenderingEngine.rdrEngine.setMaterialPass(27);
			
			GameController.setTranslate (m_centre [0], m_centre [1], m_centre [2]);
			// roadSegment becomes null once AdjustPositions finds the segment gone, so the game's
			// rotation is used instead.
			if(roadSegment != null)
			{
				GameController.rotation.eulerAngles = new Vector3 (0, -roadSegment.overallAngleAtTimeOfCreation, 0);
			}else{
				GameController.rotation.eulerAngles = new Vector3 (0, -GameController.gameInstance.currentRotatedAngle, 0);
			}
			GameController.setScale (1f, 1f, 1.0f);
			Matrix4x4 modelMatrix = Matrix4x4.TRS(GameController.translateVector,	GameController.rotation,	GameController.scaleVector);
			
			GL.MultMatrix(modelMatrix);
			GL.Begin (GL.TRIANGLE_STRIP);
			GL.Color(GameController.renderColorObject);
			GameController.globalGLDraw ();
			GL.End ();
			
			// These values stay in the shared transform state after the draw.
			GameController.setTranslate (3.0f, 0f, 0f);
			GameController.setScale(1f/17.5f, 1f/17.5f, 1.0f);
			
			GameController.setColor(1f, 1f, 1f,1.0f);
		}else if(m_type == 2)
		{
			// Height is fixed at 0; the vertices below put the quad at y = -5 and extend it 18
			// units back in z.
			GameController.setTranslate (m_centre [0], 0, m_centre [2]);
			if(roadSegment != null)
			{
				GameController.rotation.eulerAngles = new Vector3 (0, -roadSegment.overallAngleAtTimeOfCreation, 0);
			}else{
				GameController.rotation.eulerAngles = new Vector3 (0, -GameController.gameInstance.currentRotatedAngle, 0);
			}


			/** change scale of flags according to color **/
			if(color == 2)
			{
				GameController.setScale (1.1f, 2f, 1.0f);
			}else{
				GameController.setScale (1f, 1f, 1.0f);
			}


			GameController.setVerticess (-3.8f, -5f, 0.0f, 3.8f, -5f, 0.0f, -3.8f, -5f, -18.0f, 3.8f, -5f, -18.0f);
			GameController.setTexCoords (0.0f, 0f, 1.0f, 0.0f, 0.0f, 1.0f, 1.0f, 1.0f);
			
			RenderingEngine.rdrEngine.setMaterialPass(13);
			Matrix4x4 modelMatrix = Matrix4x4.TRS(GameController.translateVector,	GameController.rotation,	GameController.scaleVector);
			
			GL.MultMatrix(modelMatrix);
			GL.Begin (GL.TRIANGLE_STRIP);
			GL.Color(GameController.renderColorObject);
			GameController.globalGLDraw ();
			GL.End ();
		}
	}


	public void AdjustPositions() {
		if (m_type == 0) {
			// The target distance is chosen by location and by how many flags have been taken
			// there.
			float destination = Common.flagsDistances[GameController.locationIndex, Common.flagsTaken[GameController.locationIndex]];
			if(GameController.gameInstance.distanceCovered >= destination) {
				AudioManager.instance.star.pitch = 2.5f;
				AudioManager.instance.star.volume = 0.7f;
				AudioManager.instance.star.Play();
				destroyed = true;
				// Incrementing the count makes the next type 0 flag look up the next distance
				// entry.
				Common.flagsTaken[GameController.locationIndex]++;
			}
		}else {
			// Compares references, so the object survives only while its exact segment instance is
			// still in the list.
			for (int i = 0; i < GameController.gameInstance.roadSegmentList.Count; i++) {
				RoadSegment tempRoadSegment =  GameController.gameInstance.roadSegmentList[i];
				if(tempRoadSegment == roadSegment) {
					return;
				}
			}
			roadSegment = null;
			destroyed = true;
		}
	}
	
	private void changeLane() {
	}
	
	private void startContact() {
	
	}
	
	private void endContact() {
	
	}
	
	private void destroyBody() {
	
	}
	

}
