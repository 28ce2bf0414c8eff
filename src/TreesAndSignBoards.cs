/*
 * Places a roadside object on a road segment and draws it as one scaled GL triangle strip. The
 * constructor fixes the world position once. It uses the segment's outer square vertices, the lane
 * offset and the distance along the segment. It then picks random size, speed and colour values by
 * location and object type. Render reads the stored centre, width and height each frame through
 * the shared GameController transform helpers. The movement and contact methods here are empty, so
 * nothing in this class moves the object after construction.
 */
using UnityEngine;
using System;

public class TreesAndSignBoards : Car {

	public float angularVelocity;
    public float speed;
    public int color;
    public int nextLane;
    public int nextLaneCounter;
    public float currentRotatedAngle;
    public int increasedSpeedcounter;
    public float speedIncreasedValue;
    /// <summary>
    /// Segment passed to the constructor; the position is derived from it only there.
    /// </summary>
    public RoadSegment rdSegment;


    // type = 0 => tree, 1=>signboard
    public int treeOrSignBoard;
    /// <summary>
    /// Size of the drawn quad: Render scales x by twice width and y by height. Both stay 0 for any
    /// location other than the three handled, and for desert types outside 0 to 4.
    /// </summary>
    public float height;
    public float width;
    public int ColorType;
    /// <summary>
    /// Shared by all instances; each Render overwrites it with the type of the object that drew
    /// last.
    /// </summary>
    public static int prevType;
    private int imageIndexCtr;

    /// <summary>
    /// On a straight segment (angle 0), distance is a length along the segment. On a curved one it
    /// is an angle in degrees swept about a corner vertex. In both cases it is also added to
    /// currentRotatedAngle.
    /// </summary>
    public TreesAndSignBoards(int roadLane, RoadSegment roadSegment, float distance, int type) {
		lane = roadLane;

        this.rdSegment = roadSegment;

        // Start at the midpoint of outer vertices 0 and 1 and shift by lane along the (cos, sin)
        // direction of the creation angle. Then shift by distance along the perpendicular (x +=
        // d·sin, z -= d·cos). At angle 0 with lane 2 and distance 5, the centre moves 2 in x and 5
        // toward negative z.
        if(roadSegment.angle == 0.0f)
        {
            this.m_centre[2] = (roadSegment.outerSquareVertices[0, 2] + roadSegment.outerSquareVertices[1, 2]) / 2;
            this.m_centre[0] = (roadSegment.outerSquareVertices[0, 0] + roadSegment.outerSquareVertices[1, 0]) / 2;
            this.m_centre[0] += (float)(this.lane * Math.Cos(Common.DEGREES_TO_RADIANS(roadSegment.overallAngleAtTimeOfCreation)));
            this.m_centre[2] += (float)(this.lane * Math.Sin(Common.DEGREES_TO_RADIANS(roadSegment.overallAngleAtTimeOfCreation)));
            this.m_centre[2] -= (float)(distance * Math.Cos(Common.DEGREES_TO_RADIANS(roadSegment.overallAngleAtTimeOfCreation)));
            this.m_centre[0] += (float)(distance * Math.Sin(Common.DEGREES_TO_RADIANS(roadSegment.overallAngleAtTimeOfCreation)));
            this.m_centre[1] = -5.0f;
        }
        else
        {
            //use rotation matrix
            this.m_centre[1] = -5.0f;
            
            this.m_centre[2] = (roadSegment.outerSquareVertices[0, 2] + roadSegment.outerSquareVertices[1, 2]) / 2;
            this.m_centre[0] = (roadSegment.outerSquareVertices[0, 0] + roadSegment.outerSquareVertices[1, 0]) / 2;
            this.m_centre[0] += (float)(this.lane * Math.Cos(Common.DEGREES_TO_RADIANS(roadSegment.overallAngleAtTimeOfCreation)));
            this.m_centre[2] += (float)(this.lane * Math.Sin(Common.DEGREES_TO_RADIANS(roadSegment.overallAngleAtTimeOfCreation)));

            float midXOfOuterSquareTop = this.m_centre[0];
            float midZOfOuterSquareTop = this.m_centre[2];

            // A positive angle pivots on vertex 1 and a negative one on vertex 0. The offset (X1,
            // Z1) from the pivot is rotated by distance degrees with the 2D rotation matrix and
            // added back to the pivot.
            if (roadSegment.angle > 0.0f){
                float pivotPointX = roadSegment.outerSquareVertices[1, 0];
                float pivotPointZ = roadSegment.outerSquareVertices[1, 2];
                float X1 = midXOfOuterSquareTop - pivotPointX;
                float Z1 = midZOfOuterSquareTop - pivotPointZ;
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
        currentRotatedAngle = roadSegment.overallAngleAtTimeOfCreation + distance;
		color = Common.rand.Next(3);
        // Gives 0.1 to 0.5 in steps of 0.1.
        speed = (Common.rand.Next(5) + 1) * 0.1f;
        Inlane = true;
        destroyed = false;
        nextLane = 0;
        nextLaneCounter = 0;
        increasedSpeedcounter = 0;
        speedIncreasedValue = 0.0f;
        this.treeOrSignBoard = type;
        if (GameController.locationIndex == Common.LOCATION_INDEX_FOREST) {

            if (this.treeOrSignBoard != 0) {
				// Next(8)/4 is integer division giving 0 or 1, so a signboard here is 10 or 11
				// high and a tree 6 or 7. Width is 2.2 to 2.95 in quarter steps.
				this.height = Common.rand.Next(8)/4 + 10;
				this.width = Common.rand.Next(4)/4.0f + 2.2f;
            }
            else {
				this.height = Common.rand.Next(8)/4 + 6;
				this.width = Common.rand.Next(4)/4.0f + 2.2f;
            }
        }
        else if (GameController.locationIndex == Common.LOCATION_INDEX_DESERT) {
            // Desert types 0 to 4 each get their own ranges; any other type falls to default and
            // keeps height and width at 0.
            switch (this.treeOrSignBoard) {
            case 0:
				// a
				this.height = Common.rand.Next(4)/2.0f + 3.0f;
				this.width = Common.rand.Next(4)/4.0f + 3.0f;
                break;
            case 1:
				//b
				this.height = Common.rand.Next(4)/2.0f + 6.0f;
				this.width = Common.rand.Next(4)/4.0f + 1.0f;
                break;
            case 2:
				//c
				this.height = Common.rand.Next(4)/2.0f + 1.0f;
				this.width = Common.rand.Next(4)/2.0f + 6.0f;
                break;
            case 3:
                //d
				this.height = Common.rand.Next(4)/4.0f + 0.5f;
				this.width = Common.rand.Next(4)/4.0f + 0.9f;
                break;
            case 4:
				this.height = Common.rand.Next(4)/4.0f + 1.1f;
				this.width = Common.rand.Next(4)/2.0f + 4.5f;
                break;
            default:
                break;
            }
        }
        else if (GameController.locationIndex == Common.LOCATION_INDEX_SNOW) {
            if (this.treeOrSignBoard != 0) {
				// A signboard is 10 to 13 high and 3.0 to 3.8 wide in fifths. A tree is 7 to about
				// 7.92 high in twelfths and 2.5 to 3.3 wide.
				this.height = Common.rand.Next(4) + 10;
				this.width = (Common.rand.Next(5)/5.0f)+3.0f;
            }
            else {
				this.height = (Common.rand.Next(12)/12.0f) + 7;
				this.width = Common.rand.Next(5)/5.0f + 2.5f;
            }

        }
		// Drawn from 0 to 19.
		ColorType = Common.rand.Next(20);
    }

    public void Render() {

        //This corresponds to the origin
        GameController.setTranslate(this.m_centre[0], this.m_centre[1], this.m_centre[2]);
        // Yaw only, and by the negative of the game's current rotated angle, not this object's own
        // currentRotatedAngle.
        GameController.rotation.eulerAngles = new Vector3(0f, -GameController.gameInstance.currentRotatedAngle, 0f);

        GameController.setScale(2.0f * this.width, this.height, 1.0f);
        Matrix4x4 m = Matrix4x4.TRS(GameController.translateVector, GameController.rotation, GameController.scaleVector);

        // Begin must come after MultMatrix, and End closes the strip that globalGLDraw fills.
        // GL.Color, set inside the strip, applies to the vertices emitted after it.
        GL.MultMatrix(m);
        GL.Begin(GL.TRIANGLE_STRIP);

        GL.Color(GameController.renderColorObject);

        GameController.globalGLDraw();

        GL.End();

        prevType = this.treeOrSignBoard;

    }

    /// <summary>
    /// Empty, like the four methods below, so calling them on this object has no effect.
    /// </summary>
    public void AdjustPositions() {

    }

    public void changeLane() {

    }

    public void startContact(){
    }

    public void endContact()
    {
    }

    public void destroyBody(){
    }
}
