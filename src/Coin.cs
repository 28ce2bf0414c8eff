/*
 * Places a spinning pickup on a road segment, animates it by cycling through columns of a 512-wide
 * texture strip, and reacts when it is collected. The constructor derives a world position from
 * the segment's outer vertices, its lane and a distance. Render then draws the pickup through
 * GameController's shared texture-coordinate and colour state, and flags it destroyed once its
 * road index falls behind the hero's. AdjustPositions re-derives the segment index from the
 * current centre. startContact updates a chain counter that all coins share, plays a pitched sound
 * and reinitialises a pooled type 6 effect from GameController's buffer.
 */
using System;
using UnityEngine;
public class Coin : Car
{
    /// <summary>
    /// Deadline, in DateTime ticks, for the next pickup to count as part of a chain. startContact
    /// sets it to the pickup time plus half a second, and because it is static every coin shares
    /// it.
    /// </summary>
    public static long counterLastCoin = 0;
    //constructor
    public Coin(int roadLane,int roadSegmentIndex,float distance)//distance is from start of road segment
    {
        // Both branches start from the midpoint of outer vertices 0 and 1 and shift it by lane
        // units along the segment's creation angle. A straight segment then moves the coin
        // distance units forward, while a turning segment uses distance as degrees of rotation
        // about a vertex.
        lane=roadLane;
        roadIndex=roadSegmentIndex;
        RoadSegment currentRoadSegment=GameController.gameInstance.roadSegmentList[roadIndex];

        if(currentRoadSegment.angle==0)
        {
            m_centre[2]=(currentRoadSegment.outerSquareVertices[0,2]+currentRoadSegment.outerSquareVertices[1,2])/2;
            m_centre[0]=(currentRoadSegment.outerSquareVertices[0,0]+currentRoadSegment.outerSquareVertices[1,0])/2;
            m_centre[0]+=(float)(lane*Math.Cos(Common.DEGREES_TO_RADIANS(currentRoadSegment.overallAngleAtTimeOfCreation)));
            m_centre[2]+=(float)(lane*Math.Sin(Common.DEGREES_TO_RADIANS(currentRoadSegment.overallAngleAtTimeOfCreation)));

            // Forward here is (sin, -cos) of the creation angle. With angle 0, lane 2 and distance
            // 5, the coin ends 2 units along +x and 5 units along -z from the midpoint.
            m_centre[2]-=(float)(distance*Math.Cos(Common.DEGREES_TO_RADIANS(currentRoadSegment.overallAngleAtTimeOfCreation)));
            m_centre[0]+=(float)(distance*Math.Sin(Common.DEGREES_TO_RADIANS(currentRoadSegment.overallAngleAtTimeOfCreation)));
			m_centre[1]=-4.5f;//standard measurment for ring
        }
        else
        {
			m_centre[1]=-4.5f;//standard measurment for ring
            m_centre[2]=(currentRoadSegment.outerSquareVertices[0,2]+currentRoadSegment.outerSquareVertices[1,2])/2;
            m_centre[0]=(currentRoadSegment.outerSquareVertices[0,0]+currentRoadSegment.outerSquareVertices[1,0])/2;
            m_centre[0]+=(float)(lane*Math.Cos(Common.DEGREES_TO_RADIANS(currentRoadSegment.overallAngleAtTimeOfCreation)));
            m_centre[2]+=(float)(lane*Math.Sin(Common.DEGREES_TO_RADIANS(currentRoadSegment.overallAngleAtTimeOfCreation)));
            
            float carx=m_centre[0];
            float carz=m_centre[2];
            // A positive angle pivots about outer vertex 1 and a negative one about vertex 0. An
            // angle of exactly zero took the branch above.
            if(currentRoadSegment.angle>0)//right turn
            {
                float sharedVertexx=currentRoadSegment.outerSquareVertices[1,0];
                float sharedVertexz=currentRoadSegment.outerSquareVertices[1,2];

                float newCarx=carx-sharedVertexx;
                float newCarz=carz-sharedVertexz;

                // The offset from the pivot is rotated by distance degrees and added back to the
                // pivot. For example, an offset of (1,0) rotated by 90 becomes (0,1).
                float carxRotated=(float)(sharedVertexx+newCarx*Math.Cos(Common.DEGREES_TO_RADIANS(distance))-newCarz*Math.Sin(Common.DEGREES_TO_RADIANS(distance)));
                float carzRotated=(float)(sharedVertexz+(newCarx*Math.Sin(Common.DEGREES_TO_RADIANS(distance))+newCarz*Math.Cos(Common.DEGREES_TO_RADIANS(distance))));

                m_centre[0]=carxRotated;
                m_centre[2]=carzRotated;
            }
            else if(currentRoadSegment.angle<0)
            {
                float sharedVertexx=currentRoadSegment.outerSquareVertices[0,0];
                float sharedVertexz=currentRoadSegment.outerSquareVertices[0,2];

                float newCarx=carx-sharedVertexx;
                float newCarz=carz-sharedVertexz;

                float carxRotated=(float)(sharedVertexx+newCarx*Math.Cos(Common.DEGREES_TO_RADIANS(distance))-newCarz*Math.Sin(Common.DEGREES_TO_RADIANS(distance)));
                float carzRotated=(float)(sharedVertexz+(newCarx*Math.Sin(Common.DEGREES_TO_RADIANS(distance))+newCarz*Math.Cos(Common.DEGREES_TO_RADIANS(distance))));

                m_centre[0]=carxRotated;
                m_centre[2]=carzRotated;
            }
            
        }
        imageIndexCtr=0;
        speed=0.3f;
        Inlane=true;
        destroyed=false;

        // Common.rand.Next(180) gives 0 to 179. After its first call, Render wraps this value
        // below 42.
        rotateangle=Common.rand.Next(180);
    }
    //memebers
    public float angularVelocity;
    public float speed;
    public int rotateangle;
    /// <summary>
    /// Chain count of pickups made within half a second of each other, shared by all coins; a lone
    /// pickup gives 0.
    /// </summary>
    public static int multiplierCoin;
    int imageIndexCtr;
    /// <summary>
    /// Shared by every coin. In this file only its translation column is written, and each Render
    /// overwrites it with that coin's centre.
    /// </summary>
    public static Matrix4x4 m = Matrix4x4.identity;
    //functions

    public void Render()
    {
        // Each value of rotateangle/3 selects one 64-pixel column. Values 0 to 7 step forward
        // through columns 0 to 7, and 8 to 14 step back through columns 6 to 0 while setting
        // GameController.rotation opposite to the current heading. For example, rotateangle 10
        // gives case 3 and u from 0.375 to 0.5.
        float texx=0,texXMax=0;
        bool flip=false;
        switch(rotateangle/3)
        {
            case 0:
            texx=0;
            texXMax=64;
            break;


            case 1:
            texx=64;
            texXMax=128;
            break;

            case 2:
            texx=128;
            texXMax=192;
            break;

            case 3:
            texx=192;
            texXMax=256;
            break;

            case 4:
            texx=256;
            texXMax=320;
            break;

            case 5:
            texx=320;
            texXMax=384;
            break;

            case 6:
            texx=384;
            texXMax=448;
            break;

            case 7:
            texx=448;
            texXMax=512;
            break;

            case 8:
            texx=384;
            texXMax=448;
            GameController.rotation.eulerAngles=new Vector3(0,-GameController.gameInstance.currentRotatedAngle+180,0);
            flip=true;
            break;

            case 9:
            texx=320;
            texXMax=384;
            GameController.rotation.eulerAngles=new Vector3(0,-GameController.gameInstance.currentRotatedAngle+180,0);
            flip=true;
            flip=true;
            break;

            case 10:
            texx=256;
            texXMax=320;
            GameController.rotation.eulerAngles=new Vector3(0,-GameController.gameInstance.currentRotatedAngle+180,0);
            flip=true;
            flip=true;
            break;

            case 11:
            texx=192;
            texXMax=256;
            GameController.rotation.eulerAngles=new Vector3(0,-GameController.gameInstance.currentRotatedAngle+180,0);
            flip=true;
            flip=true;
            break;

            case 12:
            texx=128;
            texXMax=192;
            GameController.rotation.eulerAngles=new Vector3(0,-GameController.gameInstance.currentRotatedAngle+180,0);
            flip=true;
            flip=true;
            break;

            case 13:
            texx=64;
            texXMax=128;
            GameController.rotation.eulerAngles=new Vector3(0,-GameController.gameInstance.currentRotatedAngle+180,0);
            flip=true;
            flip=true;
            break;

            case 14:
            texx=0;
            texXMax=64;
            GameController.rotation.eulerAngles=new Vector3(0,-GameController.gameInstance.currentRotatedAngle+180,0);
            flip=true;
            flip=true;
            break;
 
        }

        rotateangle++;
        // Advancing by one per call and wrapping at 42 shows each column for three calls, giving
        // one full cycle every 42 calls.
        rotateangle%=7*6;
        // u spans the chosen column over 512, and v spans the full height; 0/512 and 512/512 are
        // integer divisions giving 0 and 1.
        GameController.setTexCoords(texx/512,0,
        texXMax/512,0/512,
        texx/512,512/512,
        texXMax/512,512/512);


		// Alpha follows the shared globalAlpha, which a bomb blast in Effects lowers on every
		// render, so coins fade with it.
		GameController.setColor(1,1,1,1*GameController.gameInstance.globalAlpha);

        m[0,3]=m_centre[0];
		m[1,3]=m_centre[1]-0.1f;
        m[2,3]=m_centre[2];

        GL.MultMatrix(m);
        GL.Begin(GL.TRIANGLE_STRIP);
        GL.Color(GameController.renderColorObject);
        GameController.globalGLDraw();
        GL.End();

        // A coin whose segment is behind the hero's is only flagged here, after this last draw.
        if(roadIndex<GameController.gameInstance.roadIndexOfHero)
        {
            destroyed=true;
        }
    }
    public void AdjustPositions()
    {
        // A linear scan takes the first segment that contains the centre. The last index is still
        // tested before falling back to -1, and with an empty list the loop never runs, so
        // roadIndex keeps its old value.
        for(int i=0;i<GameController.gameInstance.roadSegmentList.Count;i++)
        {
            if(GameController.gameInstance.checkPointLiesWithinRoadSegment(i,m_centre))
            {
                roadIndex=i;
                break;
            }
            if(i==GameController.gameInstance.roadSegmentList.Count-1)
            {
                roadIndex=-1;
                break;
            }
        }
    }
    public void startContact()
    {
    	// Ticks are 100-nanosecond units, so the 5,000,000 added below is half a second. A pickup
    	// after the stored deadline resets the chain to 0, and one before it adds 1; three coins
    	// taken 0.4 s apart give 0, 1 and 2.
    	DateTime d=DateTime.Now;
    	long diff=d.Ticks;
    	if(diff>counterLastCoin)//2 coins withing 0.5 seconds
    	multiplierCoin=0;
    	else multiplierCoin++;
    	if(multiplierCoin==1)
    	{
    		m_centre[0]=m_centre[0];
    	}
    	counterLastCoin=diff;
    	counterLastCoin+=5000000;
        //coin pickup sound
        int index=AudioManager.instance.freeCoinSoundIndex();
        // A return of -1 skips the sound. Pitch rises 0.05 per chain step, so chain 2 plays at
        // 0.9.
        if(index!=-1)
        {
            AudioManager.instance.coin[index].pitch=0.8f+multiplierCoin/20f;
			AudioManager.instance.coin[index].volume=0.5f;
			AudioManager.instance.coin[index].Play();
        }
        //effects
        int index1=GameController.gameInstance.effectListIndexFree();
        // With a free slot, a pooled effect is reinitialised as type 6 at this coin and added to
        // the hero's effect list; -1 starts no effect.
        if(index1!=-1)
        {
            GameController.gameInstance.effectsBufferList[index1].initEffects(6,m_centre);
            GameController.gameInstance.m_hero.effectsList.Add(GameController.gameInstance.effectsBufferList[index1]);
        }
    }
    public void endContact()
    {
    }
    public void destroyBody()
    {
    }

}
