/*
 * Models a rock or box on the road that is launched into the air once when hit and is then flagged
 * destroyed. The constructor places it from a segment's outer vertices, lane and distance, at
 * resting height -4.5. Each AdjustPositions call finds the road segment holding the object and
 * runs a gravity step while it is airborne. startContact starts the launch, and Render draws the
 * object and flags it destroyed once its segment index falls behind the hero's. isDestroyed only
 * records that a hit happened; destroyed is the flag the code sets for removal.
 */
using System;
using UnityEngine;
public class staticObjects : Car {

	public float angularVelocity;
    public float speed;
    public int rotateangle;
    public int type;
    /// <summary>
    /// Per-axis step added to m_centre on each airborne AdjustPositions call; all zero until
    /// startContact.
    /// </summary>
    public float[] velocity = new float[3];
    /// <summary>
    /// Set once by startContact. It stops the segment scan and leads to destroyed being set after
    /// landing.
    /// </summary>
    public bool isDestroyed;
    int imageIndexCtr;

    /// <summary>
    /// roadSegmentIndex must index GameController.gameInstance.roadSegmentList; it is stored as
    /// roadIndex. Distance is a length on a straight segment. On a curved one it is an angle in
    /// degrees swept about vertex 1 (positive angle) or vertex 0 (negative angle).
    /// </summary>
    public staticObjects(int roadLane, int roadSegmentIndex, float distance, int objectType) {
        lane = roadLane;

        this.roadIndex = roadSegmentIndex;
        RoadSegment roadSegment = GameController.gameInstance.roadSegmentList[this.roadIndex];

        // At angle 0, lane 1 and distance 3, the centre lands 1 in x and 3 toward negative z from
        // the midpoint of vertices 0 and 1.
        if (roadSegment.angle == 0.0f)
        {
            this.m_centre[2] = (roadSegment.outerSquareVertices[0, 2] + roadSegment.outerSquareVertices[1, 2]) / 2;
            this.m_centre[0] = (roadSegment.outerSquareVertices[0, 0] + roadSegment.outerSquareVertices[1, 0]) / 2;
            this.m_centre[0] += (float)(this.lane * Math.Cos(Common.DEGREES_TO_RADIANS(roadSegment.overallAngleAtTimeOfCreation)));
            this.m_centre[2] += (float)(this.lane * Math.Sin(Common.DEGREES_TO_RADIANS(roadSegment.overallAngleAtTimeOfCreation)));
            this.m_centre[2] -= (float)(distance * Math.Cos(Common.DEGREES_TO_RADIANS(roadSegment.overallAngleAtTimeOfCreation)));
            this.m_centre[0] += (float)(distance * Math.Sin(Common.DEGREES_TO_RADIANS(roadSegment.overallAngleAtTimeOfCreation)));
            this.m_centre[1] = -4.5f;
        }
        else
        {
            //use rotation matrix
            this.m_centre[1] = -4.5f;

            this.m_centre[2] = (roadSegment.outerSquareVertices[0, 2] + roadSegment.outerSquareVertices[1, 2]) / 2;
            this.m_centre[0] = (roadSegment.outerSquareVertices[0, 0] + roadSegment.outerSquareVertices[1, 0]) / 2;
            this.m_centre[0] += (float)(this.lane * Math.Cos(Common.DEGREES_TO_RADIANS(roadSegment.overallAngleAtTimeOfCreation)));
            this.m_centre[2] += (float)(this.lane * Math.Sin(Common.DEGREES_TO_RADIANS(roadSegment.overallAngleAtTimeOfCreation)));

            float midXOfOuterSquareTop = this.m_centre[0];
            float midZOfOuterSquareTop = this.m_centre[2];

            if (roadSegment.angle > 0.0f){
                float pivotPointX = roadSegment.outerSquareVertices[1, 0];
                float pivotPointZ = roadSegment.outerSquareVertices[1, 2];
                float X1 = midXOfOuterSquareTop - pivotPointX;
                float Z1 = midZOfOuterSquareTop - pivotPointZ;
                // 2D rotation of the offset from the pivot by distance degrees.
                float newXAfterAdjustmentFromLocal = (float)(pivotPointX + X1 * Math.Cos(Common.DEGREES_TO_RADIANS(distance)) - Z1 * Math.Sin(Common.DEGREES_TO_RADIANS(distance)));
                float newZAfterAdjustmentFromLocal = (float)(pivotPointZ + (X1 * Math.Sin(Common.DEGREES_TO_RADIANS(distance)) + Z1 * Math.Cos(Common.DEGREES_TO_RADIANS(distance))));

                this.m_centre[0] = newXAfterAdjustmentFromLocal;
                this.m_centre[2] = newZAfterAdjustmentFromLocal;
            }

            else if (roadSegment.angle < 0.0f){
                float pivotPointX = roadSegment.outerSquareVertices[0, 0];
                float pivotPointZ = roadSegment.outerSquareVertices[0, 2];
                float X1 = midXOfOuterSquareTop - pivotPointX;
                float Z1 = midZOfOuterSquareTop - pivotPointZ;
                float newXAfterAdjustmentFromLocal = (float)(pivotPointX + X1 * Math.Cos(Common.DEGREES_TO_RADIANS(distance)) - Z1 * Math.Sin(Common.DEGREES_TO_RADIANS(distance)));
                float newZAfterAdjustmentFromLocal = (float)(pivotPointZ + (X1 * Math.Sin(Common.DEGREES_TO_RADIANS(distance)) + Z1 * Math.Cos(Common.DEGREES_TO_RADIANS(distance))));

                this.m_centre[0] = newXAfterAdjustmentFromLocal;
                this.m_centre[2] = newZAfterAdjustmentFromLocal;
            }
        }

        imageIndexCtr = 0;
        speed = 0.3f;
        Inlane = true;
        destroyed = false;
        isDestroyed = false;
        // 0 to 179.
        rotateangle = Common.rand.Next(180);

        this.type = objectType; //0 -rock , //1=> box 
        velocity[0]=0.0f;
        velocity[1] = 0.0f;
        velocity[2] = 0.0f;
        if (this.m_centre[0] < -4.0f || this.m_centre[0] > 4.0f){
            this.type = objectType;
        }
    }

    public void Render() {

        //This corresponds to the origin
        GameController.setTranslate(m_centre[0], m_centre[1], m_centre[2]);
        GameController.rotation.eulerAngles = new Vector3(0f, -GameController.gameInstance.currentRotatedAngle, 0f);
        // Type 1 is drawn at 1.3 by 0.8; every other type draws at unit scale.
        if (this.type == 1)
            GameController.setScale(1.3f, 0.8f, 1f);
        else
            GameController.setScale(1.0f, 1.0f, 1.0f);
            
        Matrix4x4 m = Matrix4x4.TRS(GameController.translateVector, GameController.rotation,GameController.scaleVector);

        GL.MultMatrix(m);
        GL.Begin(GL.TRIANGLE_STRIP);

        GL.Color(GameController.renderColorObject);

        GameController.globalGLDraw();

        GL.End();

        // Once the object's segment index is below the hero's, it is flagged destroyed. A
        // roadIndex of -1 left by AdjustPositions also passes this test whenever the hero's index
        // is 0 or more.
        if (this.roadIndex < GameController.gameInstance.roadIndexOfHero)
        {
            this.destroyed = true;
        }

    }

    public void AdjustPositions() {
	    
        // The scan runs only before a hit, and the first segment containing the centre wins. If
        // none matches by the last index, roadIndex becomes -1 and the method returns before any
        // physics. With an empty list the loop never runs and roadIndex keeps its old value.
        if (!this.isDestroyed) {
            //Figure out roadSegmentIndex in which it is present.
            for(int i=0;i< GameController.gameInstance.roadSegmentList.Count;i++) {
                if(GameController.gameInstance.checkPointLiesWithinRoadSegment(i,this.m_centre))
                {
                    this.roadIndex = i;
                    break;
                }
                
                if(i==(GameController.gameInstance.roadSegmentList.Count-1))
                {
                    //This object is not present in any of the road segment list
                    this.roadIndex = -1;
                    return;
                }
            }
        }
        // Airborne when vertical speed is non-zero or the object sits above rest height.
        if (this.velocity[1] != 0.0f || this.m_centre[1] > -4.5f)
        {
            float gravity = -1.5f;

            // From a hit (vy 4), y goes -4.5, -2.0, -1.0, -1.5, -3.5, then clamps at -4.5. Over
            // those steps vy goes 2.5, 1.0, -0.5, -2.0, -3.5, and back to 0 at the clamp.
            this.m_centre[1] += (gravity + this.velocity[1]);
            this.velocity[1] += gravity;

            // x and z use the same 1.5 step: vx falls by 1.5 per step and vz rises by 1.5. A
            // launch vx of 0.18 moves x by 0.18, then -1.32, then -2.82, and so on until landing.
            this.m_centre[0] += this.velocity[0];
            this.velocity[0] += gravity;

            this.m_centre[2] += this.velocity[2];
            this.velocity[2] += (-1.0f * gravity);
            if (this.m_centre[1] < -4.5)
            {
                this.m_centre[1] = -4.5f;
                this.velocity[1] = 0.0f;
            }
        }
        else{
                // On the ground after a hit, the first call that finds vy at 0 and rest height
                // sets destroyed, one call after the landing step.
                if (this.isDestroyed){
                    this.destroyed = true;
                }
        }
        // Also covers the non-airborne path, so y is never left under -4.5 when this method
        // returns.
        if (this.m_centre[1] < -4.5)
        {
            this.m_centre[1] = -4.5f;
        }

    }

    public void startContact(){
        // Only the first contact counts; later ones return here.
        if (this.isDestroyed)
        {
            return;
        }
        this.isDestroyed = true;
        // Horizontal speeds are ±0.2 times 0 to 9 tenths, so -0.18 to 0.18 in steps of 0.02. The
        // vy of 4 is what the next AdjustPositions sees to start its arc.
        this.velocity[0] = (float)(((Common.rand.Next(2)==0)?0.2:-0.2) * Common.rand.Next(10) / 10);
        this.velocity[1] = 4.0f;
        this.velocity[2] = (float)(((Common.rand.Next(2) == 0) ? 0.2 : -0.2) * Common.rand.Next(10) / 10);
    }

    /// <summary>
    /// Both remaining hooks are empty.
    /// </summary>
    public void endContact() {
    }

    public void destroyBody() {
    }
}
