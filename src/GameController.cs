/*
 * Runs one session of a lane-based driving game in Unity. The road is built from segments that
 * keep being added ahead of the car, and every new segment is filled with barricades, coins and
 * other cars according to a zone pattern. Each Render call updates the clock, checks the
 * coin-funded distance budget, calls Step/AdjustPositions to move, cull and spawn objects, then
 * draws everything through RenderingEngine material passes and updates the HUD. OnFingerDown,
 * OnFingerMove and OnFingerUp turn touches into lane changes, brakes, jumps, gear shifts and
 * missile launches. Static scratch buffers are filled by the setter helpers just before objects
 * draw, so their contents depend on the order of calls inside Render.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class GameController{

    /// <summary>
    /// Logical layout size. Render divides width by height (320/480 ≈ 0.667) to widen the
    /// horizontal bounds of the projection.
    /// </summary>
    public float m_windowWidth = 320;
    public float m_windowHeight = 480;
    /// <summary>
    /// Index into Common.carlist. It selects every per-car stat read here: speed, missiles,
    /// headStart, initalCoins, coinDistanceValue, carCrashDamage and powerFrequency.
    /// </summary>
    public int carIndex;

    public static Mesh skyMesh;
    public static Material matsky;
    public int isLowDpi = 0;

    /// <summary>
    /// Four UV pairs in the same corner order as vertices. setUVCoords overwrites them in place, so
    /// the starting ±1 values hold only until the first call.
    /// </summary>
    public static Vector2[] uvsStaticFull = new Vector2[]{
            new Vector2(-1.0f, -1.0f),
            new Vector2(1.0f, -1.0f),
            new Vector2(-1.0f, 1.0f),
            new Vector2(1.0f, 1.0f)
        };

    /// <summary>
    /// The player's car. Input handlers move its m_centre and lane directly, and the camera and
    /// game-over blast are positioned from it.
    /// </summary>
    public Hero m_hero;
    public BackGround m_backGround;

    public float tilt;
    public float tiltZ;
    public float overallRoadDirectionAngle;//overall directions direection towards which the road is rotaed(east,west,etc)
    /// <summary>
    /// Read in degrees: every use passes it through Common.DEGREES_TO_RADIANS before sin/cos for
    /// lane offsets, camera placement and coin rotation.
    /// </summary>
    public float currentRotatedAngle;//current rotated direction in which the current play road has been rotated
    /// <summary>
    /// Position in roadSegmentList of the segment that contains the hero. Culling shifts indexes
    /// down, so AdjustPositions recomputes it every frame instead of keeping it.
    /// </summary>
    public int roadIndexOfHero;
    /// <summary>
    /// Latches true once the current gesture has triggered an action. OnFingerDown clears it
    /// together with the four direction flags, so each touch acts at most once per kind.
    /// </summary>
    public bool		 swipe;
    public bool		 swipeLeft;
    public bool		 swipeRight;
    public bool		 swipeDown;
    public bool		 swipeUp;
    public bool		 swipeDownRightLeftDone;//boolean flag to help restrict only one movement whether left or right after one swipe down
    public float accumulatedTilt;//accumumlted tilt to rotate the car to directions

    /// <summary>
    /// Feeds the distance budget in Render and showBombStatus. Crashes during lane changes subtract
    /// carCrashDamage and clamp the result at zero.
    /// </summary>
    public int coinsCollected;
    /// <summary>
    /// Compared against the coin budget, headStart, friend and flag distances, and shown in
    /// createPanel rounded down to a multiple of ten.
    /// </summary>
    public float distanceCovered;
    public int powerCount;//to maintain power serial number for each power collected
    /// <summary>
    /// Starts at 1. Whenever it is divisible by 2 or by 5 (for example 2, 4, 5 or 10), crashes no
    /// longer slow the hero, the game-over check is skipped and a missile leaves at hero speed + 1.
    /// </summary>
    public int powerType;

    public float powerCoveredDistance;
    /// <summary>
    /// Added to the coin budget in Render and showBombStatus, so distance granted by powers extends
    /// the run just like coins.
    /// </summary>
    public float powerTotalDistanceCovered;
    /// <summary>
    /// Holds -3, -1, 1 or 3. The zone 0 and 1 patterns only place a block when this matches the
    /// lane they require, then store the lane argument they passed. Zones 2 and 3 overwrite it with
    /// ±3 whatever lane they used.
    /// </summary>
    public float lastFreeLane;

    /// <summary>
    /// Reset whenever play resumes (pause toggle or help page dismissed). timeElapsed is the time
    /// since this moment plus pausedTimeElapsed and headStartTimeAdd.
    /// </summary>
    public DateTime GameStartTime;
    public TimeSpan timeElapsed;
    /// <summary>
    /// Seconds credited when the head start ends, so the time-based difficulty tables treat the
    /// boosted stretch as already played.
    /// </summary>
    public TimeSpan headStartTimeAdd;
    /// <summary>
    /// Running time collected at each pause. Without it, resetting GameStartTime on resume would
    /// throw the earlier play time away.
    /// </summary>
    public TimeSpan pausedTimeElapsed;

    /// <summary>
    /// Pattern selector used by drawBarricadesAndCoinsAndCars. Only the constructor and
    /// selectZoneAndRoadSegment write it.
    /// </summary>
    int zone;

    public bool gameOver;
    /// <summary>
    /// Created once when the budget runs out. Its renderCtr decides when the game-over text
    /// appears, and its destroyed flag decides when the final score is reported.
    /// </summary>
    public Effects bombBlast;

    /// <summary>
    /// Number of straight segments filled under the current zone. When it reaches the zone's quota,
    /// selectZoneAndRoadSegment picks the next zone and resets it to zero.
    /// </summary>
    public int roadSegmentsCoveredInCurrentZone;
    /// <summary>
    /// Total length of every segment ever built: 100 per straight one, and
    /// HALF_LENGHT_OF_ROAD_SEGMENT times the curve angle in radians per curved one. Flag placement
    /// walks back from this total.
    /// </summary>
    public float roadDistanceConstructed;
    public float nextFlagAtDistance;
    /// <summary>
    /// Alpha that Render passes to setColor before the hero and effects are drawn.
    /// </summary>
    public float globalAlpha;
    /// <summary>
    /// True from construction while the car has a headStart value, until distanceCovered passes it.
    /// While it is set, powers are not spawned and the car counts as protected.
    /// </summary>
    public bool headStartOn;

    /// <summary>
    /// Frame counter for blinking the budget bar and for the tick sound. It only advances while
    /// play is running.
    /// </summary>
    public int bombStatusCounter;
    public string powerMessage;
    public string powerMessage1;
    /// <summary>
    /// Counts down by one per running Render frame. While it is above zero, the HUD meter chosen by
    /// lastPowerCollected stays visible.
    /// </summary>
    public int powerMessageCounter;
    public int missilesLeft;
    public Missile missile;
    /// <summary>
    /// Up to ten friend entries. numFriendsScore holds how many are loaded, and addFriendsCar
    /// consumes them from the top index down through numFriendsDone.
    /// </summary>
    public static FriendsCar[] friendsScoresList = new FriendsCar[10];
    public static int numFriendsScore;
    public static int numFriendsDone;
    public static bool bestScoreDone;
    /// <summary>
    /// True while a map flag (type 0) exists on the road. Removing that flag clears it, so addFlag
    /// places the next map flag.
    /// </summary>
    public bool flagStar;

    /// <summary>
    /// Picks the HUD meter in Render: 2, 3 and 11 each show a different meter. Any other value
    /// leaves the meters as they were.
    /// </summary>
    public int lastPowerCollected;

    /// <summary>
    /// Static copy of Game.currentMap. It picks the sky colour, the road material pass, the tree
    /// UVs and the row of Common.flagsDistances and Common.flagsTaken.
    /// </summary>
    public static int locationIndex;

    /// <summary>
    /// Ten Effects built up front. effectListIndexFree searches exactly these ten slots.
    /// </summary>
    public List<Effects> effectsBufferList = new List<Effects>();

    /// <summary>
    /// Set by each construction, so the newest controller replaces any earlier one. Several methods
    /// read fields through it instead of through this.
    /// </summary>
    public static GameController gameInstance = null;

    /// <summary>
    /// Recomputed once per Render from currentRotatedAngle before the camera is placed.
    /// </summary>
    public static float SineOfRotatedAngle;
    //deltaZ is sin(headingAngle)
    public static float CosOfRotatedAngle;
    //deltaX is cos(headingAngle)

    public static string gameOverText = "Game Over";
    public static bool gamePaused = false;
    public static bool helpPageOn = false;

    /// <summary>
    /// The *Last fields cache the value last written to a HUD text. Their -1 start forces the first
    /// write, after which strings are rebuilt only when the value changes.
    /// </summary>
    public int headstartLast = -1;
    public int coinsPowerLast = -1;
    public int distanceCoveredLast = -1;
    public int distanceToNextFlagLast = -1;
    public int flagsTakenLast = -1;

    public static float[] texCoords7 = new float[]{
        0.0f, 0.0f,
        1.0f, 0.0f,
        0.0f, 1.0f,
        1.0f, 1.0f
    };

    public static float[] texCoords17 = new float[]{
        0.0f, 0.328125f,
        1.0f, 0.328125f,
        0.0f, 0.7675781f,
        1.0f, 0.7675781f
    };

    /// <summary>
    /// Unit quad centred on the origin at z = -0.5, corners listed bottom-left, bottom-right,
    /// top-left, top-right.
    /// </summary>
    public static Vector3[] verticiesStaticHalf = new Vector3[]{
        new Vector3(-0.5f, -0.5f, -0.5f),
        new Vector3(0.5f, -0.5f, -0.5f),
        new Vector3(-0.5f, 0.5f, -0.5f),
        new Vector3(0.5f, 0.5f, -0.5f)
        };

    public static Color[] colorWhiteArray = new Color[]
    {
        Color.white,
        Color.white,
        Color.white,
        Color.white
    };

    /// <summary>
    /// Two triangles (3,1,2) and (2,1,0) that cover a four-corner quad ordered like
    /// verticiesStaticHalf.
    /// </summary>
    public static int[] triangles = new int[]{
             3, 1, 2,
             2, 1, 0
            };

    /// <summary>
    /// Scratch transform parts. setTranslate, addTranslate, setScale and multiplyScale edit them in
    /// place, and Render combines them with rotation into Coin.m.
    /// </summary>
    public  static Vector3 translateVector = Vector3.zero;
    public static Vector3 scaleVector = Vector3.one;
    public static Quaternion rotation = Quaternion.identity;

    public static Matrix4x4 matidt = Matrix4x4.identity;

    /// <summary>
    /// Scratch quad corners written by setVerticess and emitted by globalGLDraw. Whatever was set
    /// last is what gets drawn.
    /// </summary>
    public static Vector3[] vertices = new Vector3[]{
            new Vector3(0.0f, 0.0f,0.0f),
            new Vector3(0.0f, 0.0f,0.0f),
            new Vector3(0.0f, 0.0f,0.0f),
            new Vector3(0.0f, 0.0f,0.0f)
        };
    /// <summary>
    /// Eight floats: one (u,v) pair for each of the four corners in vertices, filled by
    /// setTexCoords.
    /// </summary>
    public static float[] texCoords = new float[8];

    /// <summary>
    /// Shared colour written by setColor. Render sets it before the effects and the hero are drawn.
    /// </summary>
    public static Color renderColorObject = new Color(0, 0, 0, 1);

    public static float[] texCoords21 = new float[]{
        0.8515625f, 0.109375f,
        0.96875f, 0.109375f,
        0.8515625f, 0.5625f,
        0.96875f, 0.5625f
    };

    public static float[] texCoords1 = new float[]{
        0.47265625f, 0.625f,
        0.9375f, 0.625f,
        0.47265625f, 0.9375f,
        0.9375f, 0.9375f,
    };

    /// <summary>
    /// Scratch boxes that the lane-change code refills with centre c and half-size r before each
    /// testAABBAABB call.
    /// </summary>
    public static AABB a = new AABB(1);
    public static AABB b = new AABB(1);

    /// <summary>
    /// The last five zones chosen, oldest first. selectZoneAndRoadSegment counts them to limit
    /// repeats and then shifts in the new zone.
    /// </summary>
    public int[] last5Zone = new int[5];

    /// <summary>
    /// Reference point (x, y, z) on the road. Lane offsets are added to it along cos/sin of
    /// currentRotatedAngle, and the camera sits behind it and looks at it.
    /// </summary>
    public float[] virtualPoint = new float[3];
    /// <summary>
    /// oldLocation and newLocation hold the touch points of the latest move before the gesture
    /// acted. OnFingerUp compares their y values to tell an upward flick.
    /// </summary>
    public float[] oldLocation = new float[2];
    public float[] newLocation = new float[2];

    /// <summary>
    /// Each list below is advanced and culled in AdjustPositions, drawn in Render and emptied by
    /// destroy. Entries are created with the index of the newest road segment.
    /// </summary>
    public List<OtherCars> otherCarList = new List<OtherCars>();

    /// <summary>
    /// Ordered oldest to newest. Each new segment starts at an edge of the previous one, so order
    /// must be kept when removing entries.
    /// </summary>
    public List<RoadSegment> roadSegmentList = new List<RoadSegment>();

    public List<Coin> coinsList = new List<Coin>();

    public List<Power> powerList = new List<Power>();

    /// <summary>
    /// Objects created with type 0 go to staticBaracadesList and all others to staticVlcList.
    /// Render draws the two lists with different passes and quads.
    /// </summary>
    public List<staticObjects> staticBaracadesList = new List<staticObjects>();
    public List<staticObjects> staticVlcList = new List<staticObjects>();

    /// <summary>
    /// Render draws flags by m_type in three separate passes: 2 with the road, 1 with the cars and
    /// 0 with the trees.
    /// </summary>
    public List<Flag> flagList = new List<Flag>();

    /*
    * GameController Class Constructor
    **/
    public GameController(){
        // The map and car must be chosen in Game before construction, because everything below
        // reads them.
        locationIndex = Game.currentMap;
        carIndex = Game.currentCar;

        overallRoadDirectionAngle = 0;

        m_hero = new Hero();
        m_backGround = new BackGround();

        // Fills the ten effect slots that effectListIndexFree searches.
        for(int j = 0; j < 10; j++){
            Effects temp = new Effects(6,new float[2]);
            effectsBufferList.Add(temp);
        }

        // Only the three known locations change the camera background. Any other index keeps the
        // camera's current colour.
        if (locationIndex == Common.LOCATION_INDEX_FOREST) {
            Camera.main.backgroundColor = new Color(0.2f, 0.6f, 0.8f, 1.0f);
        } else if (locationIndex == Common.LOCATION_INDEX_DESERT) {
            Camera.main.backgroundColor = new Color(0.2509804f, 0.45882353f, 0.92941177f, 1.0f);
        } else if (locationIndex == Common.LOCATION_INDEX_SNOW) {
            Camera.main.backgroundColor = new Color(0.64705884f, 0.7176471f, 0.87058824f, 1.0f);
        }
        // Assigned before the road and objects below are built, so anything reached through
        // gameInstance during construction already sees this controller.
        gameInstance = this;

        lastPowerCollected = 0;
        // Starting value 1 is what the zone 0 pattern tests for its first 3X3 block.
        lastFreeLane = 1;
        zone = 0;

        for(int j = 0; j < 5; j++){
            last5Zone[j] = 0;
        }

        roadSegmentsCoveredInCurrentZone = 0;

        currentRotatedAngle = 0;

        virtualPoint[0] = 0;
        virtualPoint[1] = 0;
        // The road reference starts at the hero's initial depth, so the camera starts in its usual
        // place behind the car.
        virtualPoint[2] = m_hero.initialZ;

        swipe = false;
        accumulatedTilt = 0;

        tiltZ = 0;

        tilt = 0;

        coinsCollected = 0;

        distanceCovered = 0;

        roadIndexOfHero = 0;

        // With 1, neither powerType%2 nor powerType%5 is zero, so the run starts unprotected
        // unless a head start is active.
        powerType = 1;
        powerCount = 0;

        powerTotalDistanceCovered = 0;
        powerCoveredDistance = 0;

        // Starts the clock. If the help page is shown, OnFingerUp restarts it on dismissal so
        // reading time is not counted.
        GameStartTime = DateTime.Now;
        flagStar = false;

        powerMessage = "\0";
        powerMessage1 = "\0";
        powerMessageCounter = 0;

        headStartTimeAdd = new TimeSpan(0);
        pausedTimeElapsed = new TimeSpan(0);

        swipeLeft = false;
        swipeRight = false;
        swipeDown = false;
        swipeUp = false;
        swipeDownRightLeftDone = false;

        gameOver = false;

        bombBlast = null;
        globalAlpha = 1.0f;

        missilesLeft = Common.carlist[carIndex].missiles;

        // Lets addFriendsCar go through every loaded friend, counting numFriendsDone down as each
        // flag is placed.
        numFriendsDone = numFriendsScore;
        bestScoreDone = false;

        // Resets RoadSegment's static tree counters before the first segments are built.
        RoadSegment.treeCount = 0;
        RoadSegment.treeType = 1;

        // A head start raises speed to car speed + 1. oldSpeed steps down with the distance: up to
        // 800 it is speed - 0.4, up to 1200 speed - 0.3, above that speed itself. For speed 2 and
        // headStart 1000 this gives oldSpeed 1.7 and speed 3.
        if (Common.carlist[carIndex].headStart > 0) {
            headStartOn = true;

            if (Common.carlist[carIndex].headStart <= 800) {
                m_hero.oldSpeed = (float) (Common.carlist[carIndex].speed - 0.4);
            } else if (Common.carlist[carIndex].headStart <= 1200) {
                m_hero.oldSpeed = (float) (Common.carlist[carIndex].speed - 0.3);
            } else {
                m_hero.oldSpeed = Common.carlist[carIndex].speed;
            }

            m_hero.speed = Common.carlist[carIndex].speed + 1;
            m_hero.alpha = 1;
        } else {
            headStartOn = false;
        }

        gamePaused = false;
        bombStatusCounter = 0;

        // The help page is shown for the first ten games (gamesPlayed 0 to 9).
        if (getTotalGamesPlayed() < 10) {
            helpPageOn = true;
        } else {
            helpPageOn = false;
        }

        roadDistanceConstructed = 0;

        currentRotatedAngle = 0;

        // Two corner points (x, y, z) of the edge the first segment starts from: x = -HALF and
        // +HALF, with y and z zero.
        float[,] roatatedEnclosedSquare = new float[2, 3];

        roatatedEnclosedSquare[0, 0] = -Common.HALF_LENGHT_OF_ROAD_SEGMENT;
        roatatedEnclosedSquare[1, 0] = Common.HALF_LENGHT_OF_ROAD_SEGMENT;

        // Builds five starting segments. Each is created with currentRotatedAngle (zero here) and
        // continues from rows 2 and 3 of the previous outerSquareVertices, the same rows
        // AdjustPositions uses after a straight segment.
        for (int i = 0; i < 5; i++) {
            RoadSegment roadSegment = new RoadSegment(roatatedEnclosedSquare, currentRotatedAngle);

            roadSegmentList.Add(roadSegment);
            for (int j = 0; j < 3; j++) {
                roatatedEnclosedSquare[0, j] = roadSegment.outerSquareVertices[2, j];
                roatatedEnclosedSquare[1, j] = roadSegment.outerSquareVertices[3, j];
            }
            // Adds the segment length: 100 for a straight one, or the arc
            // HALF_LENGHT_OF_ROAD_SEGMENT × radians(|angle|). For 29 degrees that is HALF times
            // about 0.506.
            if (roadSegment.angle == 0) {
                roadDistanceConstructed += 100.0f;
            } else {
                roadDistanceConstructed +=
                        Common.HALF_LENGHT_OF_ROAD_SEGMENT * Common.DEGREES_TO_RADIANS(roadSegment.angle < 0 ? -roadSegment.angle : roadSegment.angle);
            }

            int nbtrees = Common.rand.Next(roadSegment.angle != 0 ? 4 : 30);

            // The first two segments get exactly 20 coins in one lane and no obstacles. The lane
            // is ±3 or ±1, each with chance 1/4, and coin j sits at 100×(j+1)/20, giving 5, 10, …
            // 100 on a straight.
            if (i < 2) {
                nbtrees = 20;
                int lane = Common.rand.Next(2) == 0 ? Common.rand.Next(2) == 0 ? 3 : -3 : Common.rand.Next(2) == 0 ? 1 : -1;
                for (int j = 0; j < nbtrees; j++) {
                    Coin coin = new Coin(lane, roadSegmentList.Count - 1, (float) ((roadSegment.angle != 0 ? 8.0 : 100.0) * (j + 1) / nbtrees));
                    coinsList.Add(coin);
                }
            } else {
                // From the third segment on, filling is handed to the zone logic, which always
                // works on the newest segment.
                drawBarricadesAndCoinsAndCars();
            }
        }

        // The first missile starts in the hero's lane. AdjustPositions makes a new one each time
        // it is destroyed, as long as missilesLeft is above zero.
        missile = new Missile(m_hero.lane, roadIndexOfHero, m_hero.m_centre[2]);
    }

    /*
    * GameController Class Destructor
    **/
    ~GameController(){
    }

    /// <summary>
    /// Factory wrapper. Like the constructor, it replaces gameInstance.
    /// </summary>
    public static GameController CreateGameControllerInstance(){
        return new GameController();
    }

    /*
    * Destroy all the objects in the game
    **/
    public void destroy(){
        // The i--,i++ step leaves i at zero, so each pass destroys and removes the head of the
        // list until it is empty. Trees and ponds go before their segment.
        for(int i = 0;i<roadSegmentList.Count;i--,i++){
            for(int j = 0; j<roadSegmentList[i].treesAndSignBoardsList.Count;j--,j++){
                roadSegmentList[i].treesAndSignBoardsList[j].destroyBody();
                roadSegmentList[i].treesAndSignBoardsList.RemoveAt(j);
            }
            for(int j = 0; j<roadSegmentList[i].pondList.Count;j--,j++){
                roadSegmentList[i].pondList[j].destroyBody();
                roadSegmentList[i].pondList.RemoveAt(j);
            }
            roadSegmentList[i].destroyBody();
            roadSegmentList.RemoveAt(i);
        }
        // After this the hero, missile and bomb references are null and every list is empty, so
        // Render and AdjustPositions cannot run on this instance again.
        if(m_hero != null){
            m_hero.destroyBody();
            m_hero = null;
        }
        for(int i = 0;i<flagList.Count;i--,i++){
            ((Car)flagList[i]).destroyBody();
            flagList.RemoveAt(i);
        }
        for(int i = 0;i<otherCarList.Count;i--,i++){
            otherCarList[i].destroyBody();
            otherCarList.RemoveAt(i);
        }
        for(int i = 0;i<coinsList.Count;i--,i++){
            coinsList[i].destroyBody();
            coinsList.RemoveAt(i);
        }
        for(int i = 0;i<powerList.Count;i--,i++){
            powerList[i].destroyBody();
            powerList.RemoveAt(i);
        }
        for(int i = 0;i<staticBaracadesList.Count;i--,i++){
            staticBaracadesList[i].destroyBody();
            staticBaracadesList.RemoveAt(i);
        }
        for(int i = 0;i<staticVlcList.Count;i--,i++){
            staticVlcList[i].destroyBody();
            staticVlcList.RemoveAt(i);
        }
        if(bombBlast != null){
            bombBlast.destroyBody();
            bombBlast = null;
        }
        if(missile != null){
            missile.destroyBody();
            missile = null;
        }
    }

    /*
    * Step one frame in the game and perform all the necesary calculations
    **/
    public void Step(){
        // Called from Render only while the budget holds (or the car is protected) and the game is
        // neither paused nor on the help page.
        AdjustPositions();
    }

    /*
    * Adjust the position of all the objects in the game
    **/
    public void AdjustPositions(){
        // Moves each segment and drops those marked destroyed, together with their trees and
        // ponds. The i-- after RemoveAt makes the element that moved into slot i get checked too.
        for(int i = 0;i<roadSegmentList.Count;i++){
            roadSegmentList[i].AdjustPositions();
            if(roadSegmentList[i].destroyed){
                for(int j = 0; j<roadSegmentList[i].treesAndSignBoardsList.Count;j--,j++){
                    roadSegmentList[i].treesAndSignBoardsList[j].destroyBody();
                    roadSegmentList[i].treesAndSignBoardsList.RemoveAt(j);
                }
                for(int j = 0; j<roadSegmentList[i].pondList.Count;j--,j++){
                    roadSegmentList[i].pondList[j].destroyBody();
                    roadSegmentList[i].pondList.RemoveAt(j);
                }
                roadSegmentList[i].destroyBody();
                roadSegmentList.RemoveAt(i);
                i--;
            }
        }
        // Keeps at least six segments by adding one per frame when fewer remain. An empty list is
        // never refilled here.
        if(roadSegmentList.Count < 6 && roadSegmentList.Count != 0){
            float[,] roatatedEnclosedSquare = new float[2,3];

            // The new segment starts from the far edge of the last one, which depends on its turn:
            // rows 2 and 3 when straight, rows 3 and 1 for a positive angle, rows 0 and 2 for a
            // negative one.
            for(int j = 0; j<3; j++){
                RoadSegment lastRoadSegment = roadSegmentList[roadSegmentList.Count-1];
                if(lastRoadSegment.angle == 0){
                    roatatedEnclosedSquare[0,j] = lastRoadSegment.outerSquareVertices[2,j];
                    roatatedEnclosedSquare[1,j] = lastRoadSegment.outerSquareVertices[3,j];
                }else if(lastRoadSegment.angle > 0){
                    roatatedEnclosedSquare[0,j] = lastRoadSegment.outerSquareVertices[3,j];
                    roatatedEnclosedSquare[1,j] = lastRoadSegment.outerSquareVertices[1,j];
                }else{
                    roatatedEnclosedSquare[0,j] = lastRoadSegment.outerSquareVertices[0,j];
                    roatatedEnclosedSquare[1,j] = lastRoadSegment.outerSquareVertices[2,j];
                }
            }

            // Candidate angle: 0 with chance 1/2, +29 with chance 1/4, -29 with chance 1/4.
            float curveRight = 29;
            int angle = (int)(Common.rand.Next(2) == 0?Common.rand.Next(2)*curveRight:Common.rand.Next(2)*-curveRight);

            // How many straight segments must end the list before a curve is allowed, by elapsed
            // time. At 50 s it is 2, so a curve needs the last two segments straight. Because it
            // is never below 2, two curves never follow each other.
            int noOfZeros = 0;

            if(timeElapsed.TotalSeconds < 20){
                noOfZeros = 5;
            }else if(timeElapsed.TotalSeconds < 40){
                noOfZeros = 4;
            }else if(timeElapsed.TotalSeconds < 60){
                noOfZeros = 2;
            }else if(timeElapsed.TotalSeconds < 160){
                noOfZeros = 5;
            }else if(timeElapsed.TotalSeconds < 240){
                noOfZeros = 4;
            }else if(timeElapsed.TotalSeconds < 360){
                noOfZeros = 3;
            }else{
                noOfZeros = 2;
            }

            // A list shorter than the requirement forces a straight segment. Otherwise any curve
            // among the last noOfZeros segments forces one.
            if(noOfZeros > roadSegmentList.Count){
                angle = 0;
            }else{
                for(int j = 0;j<noOfZeros;j++){
                    if(roadSegmentList[roadSegmentList.Count-1-j].angle != 0){
                        angle = 0;
                    }
                }
            }
            RoadSegment roadSegment = new RoadSegment(roatatedEnclosedSquare,angle);

            roadSegmentList.Add(roadSegment);

            if(roadSegment.angle == 0){
                roadDistanceConstructed += 100.0f;
            }else{
                roadDistanceConstructed +=
                        Common.HALF_LENGHT_OF_ROAD_SEGMENT * Common.DEGREES_TO_RADIANS(roadSegment.angle < 0 ? -roadSegment.angle : roadSegment.angle);
            }

            drawBarricadesAndCoinsAndCars();
        }

        // Finds the first segment that contains the hero centre. If none does by the last index,
        // it retries with the point moved 0.1 along the world axis the heading is closer to. If
        // that fails too, roadIndexOfHero keeps its previous value.
        for(int i = 0;i<roadSegmentList.Count;i++){
            if(checkPointLiesWithinRoadSegment(i,m_hero.m_centre)){
                roadIndexOfHero = i;
                break;
            }
            if(i == roadSegmentList.Count - 1){
                float[] pp_centre = {m_hero.m_centre[0]+0.1f,m_hero.m_centre[1],m_hero.m_centre[2]+0.1f};

                if(Math.Sin(Common.DEGREES_TO_RADIANS(currentRotatedAngle)) > Math.Sin(-45*Math.PI/180) &&
                        Math.Sin(Common.DEGREES_TO_RADIANS(currentRotatedAngle)) < Math.Sin(45*Math.PI/180)){
                    pp_centre[0] = m_hero.m_centre[0];
                }else{
                    pp_centre[2] = m_hero.m_centre[2];
                }

                for(int j = 0;j<roadSegmentList.Count;j++){
                    if(checkPointLiesWithinRoadSegment(j,pp_centre)){
                        roadIndexOfHero = j;
                        break;
                    }
                }
            }
        }

        // The hero moves after the road and before the cars, coins and missile. Destroyed cars and
        // coins are removed with the same i-- step used for segments.
        m_hero.AdjustPositions();
        for(int i = 0;i<otherCarList.Count;i++){
            otherCarList[i].AdjustPositions();
            if(otherCarList[i].destroyed){
                otherCarList[i].destroyBody();
                otherCarList.RemoveAt(i);
                i--;
            }
        }

        for(int i = 0;i<coinsList.Count;i++){
            coinsList[i].AdjustPositions();
            if(coinsList[i].destroyed){
                coinsList[i].destroyBody();
                coinsList.RemoveAt(i);
                i--;
            }
        }

        // Powers do not appear during a head start, and addNewPower's quota subtracts the
        // headStart distance.
        if(!headStartOn){
            addNewPower();
        }

        // Removing a type 0 flag clears flagStar before addFlag runs, so the next map flag can be
        // placed in the same frame.
        for(int i = 0;i<flagList.Count;i++){
            flagList[i].AdjustPositions();
            if(flagList[i].destroyed){
                if(flagList[i].m_type == 0)
                    flagStar = false;
                ((Car)flagList[i]).destroyBody();
                flagList.RemoveAt(i);
                i--;
            }
        }

        if(!flagStar){
            addFlag();
        }

        // Friend flags are added until numFriendsDone reaches zero. The best-score flag is added
        // until bestScoreDone is set.
        if(numFriendsDone != 0){
            addFriendsCar();
        }

        if(!bestScoreDone){
            addNewBest();
        }

        for(int i = 0;i<powerList.Count;i++){
            powerList[i].AdjustPositions();
            if(powerList[i].destroyed){
                powerList[i].destroyBody();
                powerList.RemoveAt(i);
                i--;
            }
        }

        for(int i = 0;i<staticBaracadesList.Count;i++){
            staticBaracadesList[i].AdjustPositions();
            if(staticBaracadesList[i].destroyed == true){
                staticBaracadesList[i].destroyBody();
                staticBaracadesList.RemoveAt(i);
                i--;
            }
        }

        for(int i = 0;i<staticVlcList.Count;i++){
            staticVlcList[i].AdjustPositions();
            if(staticVlcList[i].destroyed == true){
                staticVlcList[i].destroyBody();
                staticVlcList.RemoveAt(i);
                i--;
            }
        }

        // A destroyed missile uses up one of missilesLeft. The block after this makes a new one in
        // the hero's lane the same frame while any remain.
        if(missile != null){
            missile.AdjustPositions();

            if(missile.destroyed){
                missile.destroyBody();
                missile = null;
                missilesLeft--;
            }
        }

        if(missile == null && missilesLeft > 0){
            missile = new Missile(m_hero.lane,roadIndexOfHero,m_hero.m_centre[2]);
        }
    }

    /// <summary>
    /// Quota: powers allowed = (distanceCovered - headStart) / (600 + (21 - powerFrequency) × 25).
    /// With powerFrequency 11, headStart 500 and distance 2500 this is 2000/850 ≈ 2.35, so the
    /// third power is still allowed.
    /// </summary>
    public void addNewPower(){

        if(powerCount < ((distanceCovered-Common.carlist[carIndex].headStart) / (600 + ((21-Common.carlist[carIndex].powerFrequency) * 25)))){
            // Below quota, each frame has a 1-in-100 chance to spawn. The power goes into a random
            // lane on the newest segment, at 50 on a straight or 3 on a curve.
            int temp = Common.rand.Next(100);
            if(temp == 0){

                int lane = Common.rand.Next(2) == 0? (Common.rand.Next(2) == 0?3:-3):(Common.rand.Next(2) == 0?1:-1);

                Power power = new Power(lane,roadSegmentList.Count-1,roadSegmentList[roadSegmentList.Count-1].angle != 0?3:50);

                powerList.Add(power);
                powerCount++;
            }
        }
    }

    /// <summary>
    /// The first release while the help page shows only dismisses it and restarts the clock.
    /// </summary>
    public void OnFingerUp(float locationX,float locationY){
        if(helpPageOn){
            GameStartTime = DateTime.Now;
            helpPageOn = false;
            return;
        }

        if(gameOver)
            return;
        // Screen y grows downward here (see OnFingerMove), so newY < oldY is an upward flick. It
        // adds (int)distance/100 + 1 gears, capped at 3; a 250-pixel flick adds 3. Otherwise,
        // releasing during a brake restores the speed at once.
        if(!swipe){
            return;
        }else if(newLocation[1] < oldLocation[1]){
            float temp = (oldLocation[1] - + newLocation[1]);
            m_hero.gear += (int)temp/100 + 1;
            if(m_hero.gear > 3){
                m_hero.gear = 3;
            }
        }else if(m_hero.beforeBreakSpeed != 0){
            m_hero.speed = m_hero.beforeBreakSpeed;
            m_hero.breakStartTime = new DateTime(0);
            m_hero.beforeBreakSpeed = 0f;
        }
    }

    /// <summary>
    /// Goes through friends from index numFriendsDone-1 down. A friend already passed is skipped
    /// without changing numFriendsDone. The first one ahead but beyond the built road stops the
    /// scan until more road exists.
    /// </summary>
    public void addFriendsCar(){

        for(int i = numFriendsDone; i > 0; i--){
            if(friendsScoresList[i-1].distance >= distanceCovered){
                if(friendsScoresList[i-1].distance <= roadDistanceConstructed){
                    float roadDistanceConstructedNow = roadDistanceConstructed;
                    // Walks back from the newest segment, subtracting each length until the
                    // segment start is at or before the friend's distance. Example: total 1000 and
                    // a straight last segment give a start of 900, so a friend at 950 sits 50 into
                    // it.
                    for(int j = roadSegmentList.Count-1;j > 0;j--){
                        RoadSegment roadSegment = roadSegmentList[j];
                        if(roadSegment.angle == 0){
                            roadDistanceConstructedNow -= 100.0f;
                        }else{
                            roadDistanceConstructedNow -= Common.HALF_LENGHT_OF_ROAD_SEGMENT*Common.DEGREES_TO_RADIANS((roadSegment.angle < 0 ? -roadSegment.angle : roadSegment.angle));
                        }
                        if(roadDistanceConstructedNow <= friendsScoresList[i-1].distance){
                            numFriendsDone--;
                            float distanceNeeded = friendsScoresList[i-1].distance - roadDistanceConstructedNow;
                            if(roadSegment.angle == 0){
                                Flag flag = new Flag(-7,j,distanceNeeded,1);
                                flag.m_distance = (int)friendsScoresList[i-1].distance;
                                flag.player_name = friendsScoresList[i-1].name;
                                flagList.Add(flag);
                            }else{
                                // On a curve, the leftover distance becomes degrees (distance /
                                // HALF in radians × 180/π), signed to match the curve's direction.
                                float angle = (float)(distanceNeeded/Common.HALF_LENGHT_OF_ROAD_SEGMENT*180/Math.PI);

                                Flag flag = new Flag(0,j,roadSegment.angle > 0?angle:-angle,1);
                                flag.m_distance = (int)friendsScoresList[i-1].distance;
                                flag.player_name = friendsScoresList[i-1].name;
                                flagList.Add(flag);
                            }
                            break;
                        }
                    }
                }else{
                    return;
                }
            }
        }
    }

    public void addNewBest(){
        // Same backward walk as addFriendsCar. The walk stops before index 0, so a target lying in
        // the oldest segment matches nothing and the check repeats next frame.
        if(Game.bestScore <= roadDistanceConstructed){
            float roadDistanceConstructedNow = roadDistanceConstructed;
            for(int j = roadSegmentList.Count-1;j > 0;j--){
                RoadSegment roadSegment = roadSegmentList[j];
                if(roadSegment.angle == 0){
                    roadDistanceConstructedNow -= 100.0f;
                }else{
                    roadDistanceConstructedNow -= Common.HALF_LENGHT_OF_ROAD_SEGMENT*Common.DEGREES_TO_RADIANS((roadSegment.angle < 0 ? -roadSegment.angle : roadSegment.angle));
                }
                if(roadDistanceConstructedNow <= Game.bestScore){
                    float distanceNeeded = Game.bestScore - roadDistanceConstructedNow;
                    // On a straight, the flag goes at most 82 into the segment, and bestScoreDone
                    // ends further checks.
                    if(roadSegment.angle == 0){
                        if(distanceNeeded > 82){
                            distanceNeeded = 82;
                        }
                        Flag flag = new Flag(0,j,distanceNeeded,2);
                        flag.m_distance = (int)Game.bestScore;
                        flagList.Add(flag);
                        bestScoreDone = true;
                    }else{
                        // On a curve no flag is placed. Game.bestScore is moved forward by the arc
                        // of (angle - offset + 5) degrees. For a +29 curve with the best 10
                        // degrees in, it moves 24 degrees, just past the curve end, so a later
                        // frame places the flag on the straight that follows.
                        float angle = (float)(distanceNeeded/Common.HALF_LENGHT_OF_ROAD_SEGMENT*180/Math.PI);
                        Game.bestScore += Common.HALF_LENGHT_OF_ROAD_SEGMENT*Common.DEGREES_TO_RADIANS((roadSegment.angle - angle + 5 < 0 ? -(roadSegment.angle - angle + 5) : roadSegment.angle - angle + 5));
                    }
                    break;
                }
            }
        }
    }

    public void addFlag(){
        // Stops once every flag for this map is taken. Otherwise the next target comes from
        // Common.flagsDistances at column flagsTaken.
        if(Common.flagsTaken[locationIndex] == Common.MAX_FLAGS_PER_MAP)
            return;
        float distance = Common.flagsDistances[locationIndex,Common.flagsTaken[locationIndex]];
        if(distance <= roadDistanceConstructed){
            float roadDistanceConstructedNow = roadDistanceConstructed;
            for(int j = roadSegmentList.Count-1;j > 0;j--){
                RoadSegment roadSegment = roadSegmentList[j];
                if(roadSegment.angle == 0){
                    roadDistanceConstructedNow -= 100.0f;
                }else{
                    roadDistanceConstructedNow -= Common.HALF_LENGHT_OF_ROAD_SEGMENT*Common.DEGREES_TO_RADIANS((roadSegment.angle < 0 ? -roadSegment.angle : roadSegment.angle));
                }
                if(roadDistanceConstructedNow <= distance){
                    float distanceNeeded = distance - roadDistanceConstructedNow;
                    if(roadSegment.angle == 0){
                        Flag flag = new Flag(0,j,distanceNeeded,0);
                        flagList.Add(flag);
                    }else{
                        float angle = (float)(distanceNeeded/Common.HALF_LENGHT_OF_ROAD_SEGMENT*180/Math.PI);

                        Flag flag = new Flag(0,j,roadSegment.angle > 0?angle:-angle,0);
                        flagList.Add(flag);
                    }
                    // flagStar stays set until the placed type 0 flag is destroyed in
                    // AdjustPositions.
                    flagStar = true;
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Advances zone (0→1→2→3→4, then 4→2), then applies history rules: more than three of the last
    /// five below 2, any above 2, or the new zone at 3 or more all give 2. From the starting state
    /// (zone 0, history all zeros) the first call gives 1, finds five entries below 2 and ends with
    /// 2, leaving history 0,0,0,0,2.
    /// </summary>
    public void selectZoneAndRoadSegment(){

        if(zone < 4){
            zone ++;
        }else{
            zone = 2;
        }

        int tempCount = 0,tempCount1 = 0;

        if(zone != 0){
            for(int i = 0;i<5;i++){
                if(last5Zone[i] < 2){
                    tempCount ++;
                }

                if(last5Zone[i] > 2){
                    tempCount1 ++;
                }
            }
        }

        if(tempCount > 3){
            zone = 2;
        }else if(tempCount1 > 0 || zone >= 3){
            zone = 2;
        }else if(timeElapsed.TotalSeconds > 130){
            zone = Common.rand.Next(10);
            if(zone >= 6){
                zone = 3;
            }else{
                zone = 2;
            }
        }else if(timeElapsed.TotalSeconds > 200){
            zone = Common.rand.Next(10);
            if(zone >= 7){
                zone = 2;
            }else if(zone >= 4){
                zone = 3;
            }else{
                zone = 2;
            }
        }


        // The history shifts one place toward index 0 and the new zone goes into slot 4.
        for(int i = 0;i<4;i++){
            last5Zone[i] = last5Zone[i+1];
        }
        last5Zone[4] = zone;

        // The new zone starts its segment quota from zero.
        roadSegmentsCoveredInCurrentZone = 0;
    }

    /// <summary>
    /// Fills only straight newest segments with zone patterns. Each zone picks one of four
    /// patterns: 3-deep blocks with chance 1/2, 2-deep with 1/4, single rows with 1/8, and
    /// scattered objects with 1/8. temp is a forward cursor starting at 20 that each placed block
    /// advances by its depth plus a gap.
    /// </summary>
    public void drawBarricadesAndCoinsAndCars(){
        if(roadSegmentList[roadSegmentList.Count - 1].angle == 0){
            RoadSegment roadSegment = roadSegmentList[roadSegmentList.Count - 1];
            if(zone == 0){
                //zone 0

                float temp = 20.0f;

                // Zone 0's 3-deep option tries only one block, and only when lastFreeLane is 1.
                if(Common.rand.Next(2) == 0){
                    if(Common.rand.Next(2) != 0){
                        if(temp <= 60.0f && lastFreeLane == 1){
                            barricades3X3(temp,3);
                            temp += 50.0f;
                            lastFreeLane = 3;
                        }
                    }
                }else if(Common.rand.Next(2) == 0){
                    if(Common.rand.Next(2) != 0){
                        if(temp <= 70.0f && lastFreeLane == 1){
                            barricades3X2(temp,3);
                            temp += 40.0f;
                            lastFreeLane = 3;
                        }
                    }
                    if(Common.rand.Next(2) != 0){
                        if(temp <= 70.0f && lastFreeLane == -1){
                            barricades3X2(temp,-3);
                            temp += 40.0f;
                            lastFreeLane = -3;
                        }
                    }
                    if(Common.rand.Next(2) != 0){
                        if(temp <= 70.0f){
                            if(lastFreeLane == -1 || lastFreeLane == 3){
                                barricades3X2(temp,1);
                                temp += 40.0f;
                                lastFreeLane = 1;
                            }
                        }
                    }
                    if(Common.rand.Next(2) != 0){
                        if(temp <= 70.0f){
                            if(lastFreeLane == 1 || lastFreeLane == -3){
                                barricades3X2(temp,-1);
                                temp += 40.0f;
                                lastFreeLane = -1;
                            }
                        }
                    }
                }else if(Common.rand.Next(2) == 0){
                    if(Common.rand.Next(2) != 0 ){
                        if(temp <= 80.0f && lastFreeLane == 1){
                            barricades3X1(temp,3);
                            temp += 30.0f;
                            lastFreeLane = 3;
                        }
                    }
                    if(Common.rand.Next(2) != 0 ){
                        if(temp <= 80.0f && lastFreeLane == -1){
                            barricades3X1(temp,-3);
                            temp += 30.0f;
                            lastFreeLane = -3;
                        }
                    }
                    if(Common.rand.Next(2) != 0){
                        if(temp <= 80.0f){
                            if(lastFreeLane == -1 || lastFreeLane == 3){
                                barricades3X1(temp,1);
                                temp += 30.0f;
                                lastFreeLane = 1;
                            }
                        }
                    }
                    if(Common.rand.Next(2) != 0){
                        if(temp <= 80.0f){
                            if(lastFreeLane == 1 || lastFreeLane == -3){
                                barricades3X1(temp,-1);
                                temp += 30.0f;
                                lastFreeLane = -1;
                            }
                        }
                    }
                }else{
                    // noOfCoins is 20 before 60 seconds and 10 afterwards. Next(noOfCoins)/3 gives
                    // 0 to 6 objects early and 0 to 3 later, spread at 100×(i+1)/n; for example n
                    // = 4 gives 25, 50, 75, 100.
                    int noOfCoins = 10;

                    if(timeElapsed.TotalSeconds < 30){
                        noOfCoins = 20;
                    }else if(timeElapsed.TotalSeconds < 60){
                        noOfCoins = 20;
                    }else if(timeElapsed.TotalSeconds < 90){
                        noOfCoins = 10;
                    }else if(timeElapsed.TotalSeconds < 120){
                        noOfCoins = 10;
                    }
                    int nbCoins = Common.rand.Next(roadSegment.angle != 0?1:noOfCoins);

                    nbCoins /= 3;

                    for(int i = 0; i < nbCoins; i++){
                        // Before 30 seconds every object is type 1 (staticVlcList). After that
                        // each is type 0 or 1 at random.
                        int type = timeElapsed.TotalSeconds < 30?1:Common.rand.Next(2);

                        staticObjects tempV = new staticObjects(Common.rand.Next(2) == 0? (Common.rand.Next(2) == 0?3:-3):(Common.rand.Next(2) == 0?1:-1),roadSegmentList.Count-1,(float)((roadSegment.angle != 0?8.0:100.0)*(i+1)/nbCoins),type);

                        if(type == 0){
                            staticBaracadesList.Add(tempV);
                        }else{
                            staticVlcList.Add(tempV);
                        }
                    }

                    // When the draw gives zero objects, four rows alternate the lane argument 1,
                    // -1, 1, -1 at 30, 45, 60 and 75.
                    if(nbCoins == 0){
                        int type = timeElapsed.TotalSeconds < 45?1:Common.rand.Next(2);

                        barricadeLeftRightLeft(30.0f,15,-1,1,4,type);
                    }
                }

                // Zone 0 lasts three filled segments.
                roadSegmentsCoveredInCurrentZone ++;

                if (roadSegmentsCoveredInCurrentZone >= 3) {
                    selectZoneAndRoadSegment();
                }
            }else if(zone == 1){
                //zone 1
                float temp = 20.0f;

                // Zone 1 only fits one 3-deep block: after the first, temp is 70, above the 60
                // limit.
                if(Common.rand.Next(2) == 0){
                    if(Common.rand.Next(2) != 0 ){
                        if(temp <= 60.0f && lastFreeLane == 1){
                            barricades3X3(temp,3);
                            temp += 50.0f;
                            lastFreeLane = 3;
                        }
                    }
                    if(Common.rand.Next(2) != 0 ){
                        if(temp <= 60.0f && lastFreeLane == -1){
                            barricades3X3(temp,-3);
                            temp += 50.0f;
                            lastFreeLane = -3;
                        }
                    }
                    if(Common.rand.Next(2) != 0 ){
                        if(temp <= 60.0f){
                            if(lastFreeLane == -1 || lastFreeLane == 3){
                                barricades3X3(temp,1);
                                temp += 50.0f;
                                lastFreeLane = 1;
                            }
                        }
                    }
                    if(Common.rand.Next(2) != 0){
                        if(temp <= 60.0f){
                            if(lastFreeLane == 1 || lastFreeLane == -3){
                                barricades3X3(temp,-1);
                                temp += 50.0f;
                                lastFreeLane = -1;
                            }
                        }
                    }
                }else if(Common.rand.Next(2) == 0){
                    if(Common.rand.Next(2) != 0 ){
                        if(temp <= 70.0f && lastFreeLane == 1){
                            barricades3X2(temp,3);
                            temp += 40.0f;
                            lastFreeLane = 3;
                        }
                    }
                    if(Common.rand.Next(2) != 0 ){
                        if(temp <= 70.0f && lastFreeLane == -1){
                            barricades3X2(temp,-3);
                            temp += 40.0f;
                            lastFreeLane = -3;
                        }
                    }
                    if(Common.rand.Next(2) != 0){
                        if(temp <= 70.0f){
                            if(lastFreeLane == -1 || lastFreeLane == 3){
                                barricades3X2(temp,1);
                                temp += 40.0f;
                                lastFreeLane = 1;
                            }
                        }
                    }
                    if(Common.rand.Next(2) != 0 ){
                        if(temp <= 70.0f){
                            if(lastFreeLane == 1 || lastFreeLane == -3){
                                barricades3X2(temp,-1);
                                temp += 40.0f;
                                lastFreeLane = -1;
                            }
                        }
                    }
                }else if(Common.rand.Next(2) == 0){
                    if(Common.rand.Next(2) != 0 ){
                        if(temp <= 80.0f && lastFreeLane == 1){
                            barricades3X1(temp,3);
                            temp += 30.0f;
                            lastFreeLane = 3;
                        }
                    }
                    if(Common.rand.Next(2) != 0 ){
                        if(temp <= 80.0f && lastFreeLane == -1){
                            barricades3X1(temp,-3);
                            temp += 30.0f;
                            lastFreeLane = -3;
                        }
                    }
                    if(Common.rand.Next(2) != 0){
                        if(temp <= 80.0f){
                            if(lastFreeLane == -1 || lastFreeLane == 3){
                                barricades3X1(temp,1);
                                temp += 30.0f;
                                lastFreeLane = 1;
                            }
                        }
                    }
                    if(Common.rand.Next(2) != 0){
                        if(temp <= 80.0f){
                            if(lastFreeLane == 1 || lastFreeLane == -3){
                                barricades3X1(temp,-1);
                                temp += 30.0f;
                                lastFreeLane = -1;
                            }
                        }
                    }
                }else{
                    int noOfCoins = 10;

                    if(timeElapsed.TotalSeconds < 30){
                        noOfCoins = 20;
                    }else if(timeElapsed.TotalSeconds < 60){
                        noOfCoins = 20;
                    }else if(timeElapsed.TotalSeconds < 90){
                        noOfCoins = 10;
                    }else if(timeElapsed.TotalSeconds < 120){
                        noOfCoins = 10;
                    }

                    // Same object scatter as zone 0, except objects stay type 1 until 45 seconds.
                    int nbCoins = Common.rand.Next(roadSegment.angle != 0?1:noOfCoins);

                    nbCoins /= 3;

                    for(int i = 0; i < nbCoins; i++){

                        int type = timeElapsed.TotalSeconds < 45?1:Common.rand.Next(2);

                        staticObjects tempV = new staticObjects(Common.rand.Next(2) == 0? (Common.rand.Next(2) == 0?3:-3):(Common.rand.Next(2) == 0?1:-1),roadSegmentList.Count-1,(float)((roadSegment.angle != 0?8.0:100.0)*(i+1)/nbCoins), type);

                        if(type == 0){
                            staticBaracadesList.Add(tempV);
                        }else{
                            staticVlcList.Add(tempV);
                        }
                    }

                    if(nbCoins == 0){
                        int type = timeElapsed.TotalSeconds < 45?1:Common.rand.Next(2);

                        barricadeLeftRightLeft(30.0f,15,-1,1,4,type);
                    }
                }
                // Zone 1 lasts five filled segments.
                roadSegmentsCoveredInCurrentZone++;

                if (roadSegmentsCoveredInCurrentZone >= 5) {
                    selectZoneAndRoadSegment();
                }
            }else if(zone == 2){
                //zone 2
                float temp = 20.0f;

                // Lanes come from Next(4)×2 - 3, which gives -3, -1, 1 or 3 with equal chance, and
                // there is no lastFreeLane check. The second 3-deep block needs temp ≤ 50, so at
                // most one is placed.
                if(Common.rand.Next(2) == 0){
                    if(Common.rand.Next(2) != 0 ){
                        if(temp <= 70.0f){
                            barricades3X3(temp,Common.rand.Next(4)*2 + -3);
                            temp += 50.0f;
                            lastFreeLane = 3.0f;
                        }
                    }
                    if(Common.rand.Next(2) != 0 ){
                        if(temp <= 50.0f){
                            barricades3X3(temp,Common.rand.Next(4)*2 + -3);
                            temp += 50.0f;
                            lastFreeLane = -3.0f;
                        }
                    }
                }else if(Common.rand.Next(2) == 0){
                    // Two 2-deep blocks fit at 20 and 60. The single-row option below fits at most
                    // two rows (20 and 50), since 80 exceeds 60.
                    if(Common.rand.Next(2) != 0 ){
                        if(temp <= 60.0f){
                            barricades3X2(temp,Common.rand.Next(4)*2 + -3);
                            temp += 40.0f;
                            lastFreeLane = 3.0f;
                        }
                    }
                    if(Common.rand.Next(2) != 0 ){
                        if(temp <= 60.0f){
                            barricades3X2(temp,Common.rand.Next(4)*2 + -3);
                            temp += 40.0f;
                        }
                    }
                }else if(Common.rand.Next(2) == 0){
                    if(Common.rand.Next(2) != 0 ){
                        if(temp <= 60.0f){
                            barricades3X1(temp,Common.rand.Next(4)*2 + -3);
                            temp += 30.0f;
                        }
                    }
                    if(Common.rand.Next(2) != 0 ){
                        if(temp <= 60.0f){
                            barricades3X1(temp,Common.rand.Next(4)*2 + -3);
                            temp += 30.0f;
                        }
                    }
                    if(Common.rand.Next(2) != 0 ){
                        if(temp <= 60.0f){
                            barricades3X1(temp,Common.rand.Next(4)*2 + -3);
                            temp += 30.0f;
                        }
                    }
                    if(Common.rand.Next(2) != 0 ){
                        if(temp <= 60.0f){
                            barricades3X1(temp,Common.rand.Next(4)*2 + -3);
                            temp += 30.0f;
                        }
                    }
                }else{
                    int noOfCoins = 10;

                    if(timeElapsed.TotalSeconds < 30){
                        noOfCoins = 20;
                    }else if(timeElapsed.TotalSeconds < 60){
                        noOfCoins = 20;
                    }else if(timeElapsed.TotalSeconds < 90){
                        noOfCoins = 10;
                    }else if(timeElapsed.TotalSeconds < 120){
                        noOfCoins = 10;
                    }

                    int nbCoins = Common.rand.Next(roadSegment.angle != 0?1:noOfCoins);

                    nbCoins /= 3;

                    for(int i = 0; i < nbCoins; i++){

                        int type = timeElapsed.TotalSeconds < 45?1:Common.rand.Next(2);

                        staticObjects tempV = new staticObjects(Common.rand.Next(2) == 0? (Common.rand.Next(2) == 0?3:-3):(Common.rand.Next(2) == 0?1:-1),roadSegmentList.Count-1,(float)((roadSegment.angle != 0?8.0:100.0)*(i+1)/nbCoins), type);
                        if(type == 0){
                            staticBaracadesList.Add(tempV);
                        }else{
                            staticVlcList.Add(tempV);
                        }
                    }

                    if(nbCoins == 0){
                        int type = timeElapsed.TotalSeconds < 45?1:Common.rand.Next(2);

                        barricadeLeftRightLeft(30.0f,15,-1,1,4,type);
                    }
                }
                // Zone 2 lasts five filled segments.
                roadSegmentsCoveredInCurrentZone ++;
                if (roadSegmentsCoveredInCurrentZone >= 5) {
                    selectZoneAndRoadSegment();
                }
            }else if(zone == 3){
                //zone 3
                float temp = 10.0f;

                if(Common.rand.Next(2) == 0){
                    if(Common.rand.Next(2) != 0 ){
                        if(temp <= 65.0f){
                            barricades3X3(temp,Common.rand.Next(4)*2 + -3);
                            temp += 50.0f;
                            lastFreeLane = 3.0f;
                        }
                    }
                    if(Common.rand.Next(2) != 0 ){
                        if(temp <= 65.0f){
                            barricades3X3(temp,Common.rand.Next(4)*2 + -3);
                            temp += 50.0f;
                            lastFreeLane = -3.0f;
                        }
                    }
                }else if(Common.rand.Next(2) == 0){
                    if(Common.rand.Next(2) != 0 ){
                        if(temp <= 60.0f){
                            barricades3X2(temp,Common.rand.Next(4)*2 + -3);
                            temp += 40.0f;
                            lastFreeLane = 3.0f;
                        }
                    }
                    if(Common.rand.Next(2) != 0 ){
                        if(temp <= 60.0f){
                            barricades3X2(temp,Common.rand.Next(4)*2 + -3);
                            temp += 40.0f;
                        }
                    }
                }else if(Common.rand.Next(2) == 0){
                    if(Common.rand.Next(2) != 0 ){
                        if(temp <= 60.0f){
                            barricades3X1(temp,Common.rand.Next(4)*2 + -3);

                            temp += 30.0f;
                        }
                    }
                    if(Common.rand.Next(2) != 0 ){
                        if(temp <= 60.0f){
                            barricades3X1(temp,Common.rand.Next(4)*2 + -3);

                            temp += 30.0f;
                        }
                    }
                    if(Common.rand.Next(2) != 0 ){
                        if(temp <= 60.0f){
                            barricades3X1(temp,Common.rand.Next(4)*2 + -3);

                            temp += 30.0f;
                        }
                    }
                    if(Common.rand.Next(2) != 0 ){
                        if(temp <= 60.0f){
                            barricades3X1(temp,Common.rand.Next(4)*2 + -3);

                            temp += 30.0f;
                        }
                    }
                }else{
                    int noOfCoins = 10;

                    if(timeElapsed.TotalSeconds < 30){
                        noOfCoins = 20;
                    }else if(timeElapsed.TotalSeconds < 60){
                        noOfCoins = 20;
                    }else if(timeElapsed.TotalSeconds < 90){
                        noOfCoins = 10;
                    }else if(timeElapsed.TotalSeconds < 120){
                        noOfCoins = 10;
                    }

                    int nbCoins = Common.rand.Next(roadSegment.angle != 0?1:noOfCoins);

                    nbCoins /= 3;

                    for(int i = 0; i < nbCoins; i++){

                        // In zone 3 the scattered objects are type 1 before 45 seconds and type 0
                        // after, with no random choice.
                        int type = (timeElapsed.TotalSeconds < 45.0f?1:0);

                        staticObjects tempV = new staticObjects(Common.rand.Next(2) == 0? (Common.rand.Next(2) == 0?3:-3):(Common.rand.Next(2) == 0?1:-1),roadSegmentList.Count-1,(float)((roadSegment.angle != 0?8.0:100.0)*(i+1)/nbCoins), type);
                        if(type == 0){
                            staticBaracadesList.Add(tempV);
                        }else{
                            staticVlcList.Add(tempV);
                        }
                    }

                    if(nbCoins == 0){

                        int type = timeElapsed.TotalSeconds < 45? 1 :Common.rand.Next(2);

                        // Zone 3's fallback has five rows starting at 20: 20, 35, 50, 65 and 80.
                        barricadeLeftRightLeft(20.0f,15,-1,1,5,type);
                    }
                }
                roadSegmentsCoveredInCurrentZone ++;

                // Zone 3 lasts seven filled segments.
                if (roadSegmentsCoveredInCurrentZone >= 7) {
                    selectZoneAndRoadSegment();
                }
            }
            // Zone 4 always places two 3-deep blocks at 20 and 70, in random lanes, and lasts
            // three segments.
            if(zone == 4){
                //zone 4
                float temp = 20;
                if(temp <= 70){
                    barricades3X3(temp,Common.rand.Next(4) * 2 + -3);
                    temp+=50;

                }
                if(temp <= 70){
                    barricades3X3(temp,Common.rand.Next(4) * 2 + -3);
                    temp+=50;

                }
                roadSegmentsCoveredInCurrentZone ++;

                if (roadSegmentsCoveredInCurrentZone >= 3) {
                    selectZoneAndRoadSegment();
                }
            }
        }

        // Every new segment, curved or not, gets up to 29 coins in one random lane, spread evenly
        // to 100 along a straight. A curve gets Next(1), which is always zero.
        RoadSegment roadSegment2 = roadSegmentList[roadSegmentList.Count - 1];
        int nbTrees = Common.rand.Next(roadSegment2.angle != 0?1:30);

        int lane = Common.rand.Next(2) == 0? (Common.rand.Next(2) == 0?3:-3):(Common.rand.Next(2) == 0?1:-1);

        for(int i = 0; i < nbTrees; i++){
            Coin coin = new Coin(lane,roadSegmentList.Count-1,(float)((roadSegment2.angle != 0?8.0:100.0)*(i+1)/nbTrees));
            coinsList.Add(coin);
        }

        RoadSegment roadSegment1 = roadSegmentList[roadSegmentList.Count - 1];
        // Car count limit by time: 2 before 30 s, 3 before 90 s, 4 before 150 s, then 5.
        // Next(limit) gives 0 to limit-1 cars on a straight and none on a curve.
        int tempS = timeElapsed.TotalSeconds<30?2:(timeElapsed.TotalSeconds<90?3:(timeElapsed.TotalSeconds<150?4:(timeElapsed.TotalSeconds<240?5:5)));

        int intervalDistanceTo3Cars = Common.rand.Next(roadSegment1.angle != 0 ? 1 : tempS);

        for(int i = 0; i < intervalDistanceTo3Cars; i++ ){
            OtherCars otherCar = new OtherCars(
                    Common.rand.Next(2) == 0? (Common.rand.Next(2) == 0?3:-3):(Common.rand.Next(2) == 0?1:-1),
                    roadSegmentList.Count-1,
                    (float)((roadSegment1.angle != 0?8.0:100.0)*(i+1)/intervalDistanceTo3Cars));
            otherCarList.Add(otherCar);
        }
    }

    /// <summary>
    /// Starts a new gesture by clearing every swipe flag, so one touch triggers at most one lane
    /// change, jump, brake or launch.
    /// </summary>
    public void OnFingerDown(float locationX,float locationY){
        //used to reset variables
        if(gameOver)
            return;

        swipe = false;
        swipeLeft = false;
        swipeRight = false;
        swipeDown = false;
        swipeUp = false;
        swipeDownRightLeftDone = false;
    }

    /// <summary>
    /// temp and yDistanceMoved are |dx| and |dy| for this move. Until the gesture acts, the latest
    /// old and new points are saved for OnFingerUp.
    /// </summary>
    public void OnFingerMove(float oldLocationX,float oldLocationY,float newLocationX,float newLocationY){
        if(gameOver)
            return;

        if (helpPageOn)
            return;
        float temp  = newLocationX - oldLocationX > 0?newLocationX - oldLocationX:oldLocationX - newLocationX;
        float yDistanceMoved  = newLocationY - oldLocationY > 0?newLocationY - oldLocationY:oldLocationY - newLocationY;
        if(!swipe){
            oldLocation[0] = oldLocationX;
            oldLocation[1] = oldLocationY;
            newLocation[0] = newLocationX;
            newLocation[1] = newLocationY;
        }

        // A move counts as vertical when 0.6×|dy| > |dx|. For dx 10 and dy 20, 12 > 10, so it is
        // vertical. Positive dy means a downward swipe.
        if(yDistanceMoved*0.6f > temp){
            if(!swipe){
                if(newLocationY - oldLocationY > 0){
                    swipeDown = true;
                }else{
                    swipeUp = true;
                }
            }
        }else{
            // Once a vertical flag is set, a horizontal flag is only added if the move is clearly
            // sideways; otherwise it returns when 0.8×|dx| < |dy|.
            if(!swipe || !swipeDownRightLeftDone || swipeDown || swipeUp){
                if(swipeDown || swipeUp)
                    if(temp*0.8f < yDistanceMoved)
                        return;
                if(newLocationX - oldLocationX > 0){
                    swipeRight = true;
                }else{
                    swipeLeft = true;
                }
            }
        }

        // A swipe down launches the missile when one is ready, and the launch also blocks any lane
        // change in the same gesture. With no missile it brakes: speed drops to 0.1 and the old
        // speed is saved. Render restores it after more than one second, and releasing the finger
        // restores it earlier.
        if(!swipe && swipeDown){
            swipe = true;
            if(missilesLeft > 0 && missile != null){
                swipeDownRightLeftDone = true;
                missile.missileStatic = false;


                // When protected, the missile leaves at hero speed + 1; otherwise at the hero's
                // maxSpeed + 1.
                if(gameInstance.powerType%2 == 0 || gameInstance.powerType%5 == 0 || gameInstance.headStartOn == true){
                    missile.speed = m_hero.speed + 1;
                }else{
                    missile.speed = m_hero.maxSpeed + 1;
                }

                AudioManager.instance.missile.pitch = 0.8f+Common.rand.Next(2)/5.0f;
                AudioManager.instance.missile.volume = 0.9f;
                AudioManager.instance.missile.Play();
            }else{
                AudioManager.instance.skid.pitch = 0.8f+Common.rand.Next(2)/5.0f;
                AudioManager.instance.skid.volume = 0.9f;
                AudioManager.instance.skid.Play();
                m_hero.beforeBreakSpeed = m_hero.speed;
                m_hero.breakStartTime = DateTime.Now;
                m_hero.speed = 0.1f;
                newLocation[0] = newLocationX;
                newLocation[1] = newLocationY;
            }
        }

        // Moving left subtracts 2 from the lane, and -3 is the edge. The hero is first moved a
        // quarter of the way: with prevLane 1 and lane -1 the offset is 1 + (-2)/4 = 0.5 along the
        // road's cross direction.
        if(swipeLeft && !swipeDownRightLeftDone){
            if(!swipe || !swipeUp || !swipeDown){
                swipe = true;
                swipeDownRightLeftDone = true;
                m_hero.prevLane = m_hero.lane;
                if(m_hero.prevLane == -3){
                    return;
                }else{
                    m_hero.lane = m_hero.lane - 2;
                    if(m_hero.prevLane ==  m_hero.lane ){
                        return;
                    }
                    m_hero.m_centre[0] = (float)(virtualPoint[0] + (m_hero.prevLane + (m_hero.lane - m_hero.prevLane) / 4.0) * Math.Cos(Common.DEGREES_TO_RADIANS(currentRotatedAngle)));
                    m_hero.m_centre[2] = (float)(virtualPoint[2] + (m_hero.prevLane + (m_hero.lane - m_hero.prevLane) / 4.0) * Math.Sin(Common.DEGREES_TO_RADIANS(currentRotatedAngle)));
                    for (int j = 0; j < gameInstance.otherCarList.Count; j++) {
                        OtherCars otherCar = gameInstance.otherCarList[j];

                        // Only cars on the first five segments (roadIndex ≤ 4) that are still
                        // alive are tested against the hero.
                        if(otherCar.roadIndex > 4 || otherCar.isDestroyed || otherCar.destroyed){
                            continue;
                        }

                        a.c[0] = m_hero.m_centre[0];
                        a.c[1] = m_hero.m_centre[1];
                        a.c[2] = m_hero.m_centre[2];
                        a.r[0] = 0.55f;
                        a.r[1] = 0.35f;
                        a.r[2] = 0.5f;
                        b.c[0] = otherCar.m_centre[0];
                        b.c[1] = otherCar.m_centre[1];
                        b.c[2] = otherCar.m_centre[2];
                        b.r[0] = 0.55f;
                        // Cars with color below 3 get a taller box (half-height 2.35 instead of
                        // 0.35).
                        if(otherCar.color >= 3)
                            b.r[1] = 0.35f;
                        else
                            b.r[1] = 2.35f;
                        b.r[2] = 0.5f;
                        if (gameInstance.testAABBAABB(a, b)) {
                            // When protected, the hit car starts its contact handling, a hit
                            // effect and sound play, and the scan continues with the next car.
                            if(gameInstance.powerType%2 == 0 || gameInstance.powerType%5 == 0 || gameInstance.headStartOn == true){
                                otherCar.startContact();
                                Effects effect = new Effects(3,m_hero.m_centre);
                                m_hero.effectsList.Add(effect);
                                int freeHitSoundIndex = AudioManager.instance.freeHitSoundIndex();
                                if(freeHitSoundIndex != -1){
                                    AudioManager.instance.hit[freeHitSoundIndex].pitch = 0.9f+Common.rand.Next(2)/3.0f;
                                    AudioManager.instance.hit[freeHitSoundIndex].volume = 0.9f;
                                    AudioManager.instance.hit[freeHitSoundIndex].Play();
                                }
                                continue;
                            }

                            // Unprotected crash: the other car speeds up by at least 0.4 for 40
                            // counts, the hero drops to 0.6 and snaps back to its previous lane
                            // position, and carCrashDamage coins are lost (never below zero).
                            otherCar.speedIncreasedValue = (m_hero.speed - otherCar.speed>0.4f?m_hero.speed - otherCar.speed:0.4f);
                            otherCar.increasedSpeedcounter = 40;

                            otherCar.speed = otherCar.speed + otherCar.speedIncreasedValue;

                            m_hero.speed = 0.6f;
                            m_hero.m_centre[0] = (float) (virtualPoint[0] + (m_hero.prevLane) * Math.Cos(Common.DEGREES_TO_RADIANS(currentRotatedAngle)));
                            m_hero.m_centre[2] = (float) (virtualPoint[2] + (m_hero.prevLane) * Math.Sin(Common.DEGREES_TO_RADIANS(currentRotatedAngle)));
                            gameInstance.coinsCollected -= (int)Common.carlist[carIndex].carCrashDamage;
                            if(gameInstance.coinsCollected <= 0){
                                gameInstance.coinsCollected = 0;
                            }

                            AudioManager.instance.skid.pitch = 0.8f+Common.rand.Next(2)+1.0f;
                            AudioManager.instance.skid.volume = 0.7f;
                            AudioManager.instance.skid.Play();

                            AudioManager.instance.crash.pitch = 1.0f;
                            AudioManager.instance.crash.volume = 1.3f;
                            AudioManager.instance.crash.Play();

                            Effects effect1 = new Effects(0,m_hero.m_centre);
                            m_hero.effectsList.Add(effect1);
                            return;
                        }
                    }
                    // laneChangeLane is set to 4 only when the move ends without a crash that
                    // blocks it.
                    m_hero.laneChangeLane = 4;
                }
            }
        }

        // Mirror of the left move: +2 per swipe, with 3 as the edge, and the same collision and
        // crash handling.
        if(swipeRight && !swipeDownRightLeftDone){
            if(!swipe || !swipeUp || !swipeDown){
                swipe = true;
                swipeDownRightLeftDone = true;
                m_hero.prevLane = m_hero.lane;

                if(m_hero.prevLane == 3){
                    return;
                }else{
                    m_hero.lane = m_hero.lane + 2;
                    if(m_hero.prevLane ==  m_hero.lane ){
                        return;
                    }
                    m_hero.m_centre[0] = (float) (virtualPoint[0] + (m_hero.prevLane + (m_hero.lane - m_hero.prevLane) / 4.0) * Math.Cos(Common.DEGREES_TO_RADIANS(currentRotatedAngle)));
                    m_hero.m_centre[2] = (float) (virtualPoint[2] + (m_hero.prevLane + (m_hero.lane - m_hero.prevLane) / 4.0) * Math.Sin(Common.DEGREES_TO_RADIANS(currentRotatedAngle)));
                    for (int j = 0; j <gameInstance.otherCarList.Count; j++) {
                        OtherCars otherCar = gameInstance.otherCarList[j];
                        if(otherCar.roadIndex > 4 || otherCar.isDestroyed || otherCar.destroyed){
                            continue;
                        }
                        a.c[0] = m_hero.m_centre[0];
                        a.c[1] = m_hero.m_centre[1];
                        a.c[2] = m_hero.m_centre[2];
                        a.r[0] = 0.55f;
                        a.r[1] = 0.35f;
                        a.r[2] = 0.5f;
                        b.c[0] = otherCar.m_centre[0];
                        b.c[1] = otherCar.m_centre[1];
                        b.c[2] = otherCar.m_centre[2];
                        b.r[0] = 0.55f;
                        if(otherCar.color >= 3)
                            b.r[1] = 0.35f;
                        else
                            b.r[1] = 2.35f;
                        b.r[2] = 0.5f;
                        if (gameInstance.testAABBAABB(a, b)) {
                            if(gameInstance.powerType%2 == 0|| gameInstance.powerType%5 == 0 || gameInstance.headStartOn == true){
                                otherCar.startContact();
                                Effects effect = new Effects(3,m_hero.m_centre);
                                m_hero.effectsList.Add(effect);

                                int freeHitSoundIndex = AudioManager.instance.freeHitSoundIndex();
                                if(freeHitSoundIndex != -1){
                                    AudioManager.instance.hit[freeHitSoundIndex].pitch = (0.9f+Common.rand.Next(2)/3.0f);
                                    AudioManager.instance.hit[freeHitSoundIndex].volume = 0.9f;
                                    AudioManager.instance.hit[freeHitSoundIndex].Play();
                                }

                                continue;
                            }

                            otherCar.speedIncreasedValue = (m_hero.speed - otherCar.speed>0.4f?m_hero.speed - otherCar.speed:0.4f);
                            otherCar.increasedSpeedcounter = 40;

                            otherCar.speed = otherCar.speed + otherCar.speedIncreasedValue;

                            m_hero.speed = 0.6f;
                            m_hero.m_centre[0] = (float) (virtualPoint[0] + (m_hero.prevLane) * Math.Cos(Common.DEGREES_TO_RADIANS(currentRotatedAngle)));
                            m_hero.m_centre[2] = (float) (virtualPoint[2] + (m_hero.prevLane) * Math.Sin(Common.DEGREES_TO_RADIANS(currentRotatedAngle)));
                            gameInstance.coinsCollected -= (int)Common.carlist[carIndex].carCrashDamage;
                            if(gameInstance.coinsCollected < 0){
                                gameInstance.coinsCollected = 0;
                            }

                            AudioManager.instance.skid.pitch = 0.9f+Common.rand.Next(2)+1.0f;
                            AudioManager.instance.skid.volume = 0.7f;
                            AudioManager.instance.skid.Play();

                            AudioManager.instance.crash.pitch = 1.0f;
                            AudioManager.instance.crash.volume = 1.3f;
                            AudioManager.instance.crash.Play();

                            Effects effect1 = new Effects(0,m_hero.m_centre);
                            m_hero.effectsList.Add(effect1);
                            return;
                        }
                    }
                    m_hero.laneChangeLane = 4;
                }
            }
        }

        // A swipe up always plays the jump sound, but only lifts the hero when it is at or below y
        // = -4.5, so a jump cannot start in mid-air.
        if(swipeUp && !swipe){
            swipe = true;
            AudioManager.instance.jump.pitch = 0.4f+Common.rand.Next(10)/20.0f+1.0f;
            AudioManager.instance.jump.volume = 0.3f;
            AudioManager.instance.jump.Play();
            if(m_hero.m_centre[1] <= -5 + 0.5f){
                m_hero.yVelocity = 0.8f;
                m_hero.jumpCounter = 1;
            }
        }
    }

    /// <summary>
    /// Toggles pause, but does nothing while the help page shows. Pausing adds the time since
    /// GameStartTime to pausedTimeElapsed. Resuming restarts GameStartTime, so 30 s played before
    /// the pause are carried over rather than lost.
    /// </summary>
    public void pause(){
        if (gamePaused && !helpPageOn) {
            GameStartTime = DateTime.Now;
            gamePaused = false;
        } else if (!helpPageOn) {
            DateTime d = DateTime.Now;
            pausedTimeElapsed = pausedTimeElapsed.Add(d - gameInstance.GameStartTime);
            gamePaused = true;
            return;
        }
    }

    /// <summary>
    /// Builds a perspective matrix from near-plane bounds: m00 and m11 scale x and y by 2n/width
    /// and 2n/height, m02 and m12 shift an off-centre frustum, m22 and m23 map depth between near
    /// and far, and m32 = -1 puts -z into w for the perspective divide.
    /// </summary>
    public static Matrix4x4 PerspectiveOffCenter(float left,float right, float bottom , float top , float near , float far)
    {
        //Equation parameters
        float m00 =2.0f * near / (right - left);
        float m02 = (right + left) / (right - left);
        float m11 =2.0f * near / (top - bottom);
        float m12 = (top + bottom) / (top - bottom);
        float m22 = -(far + near) / (far - near);
        float m23 = -(2.0f * far * near) / (far - near);
        float m32 = -1.0f;

        return new Matrix4x4 {
            [0, 0]=m00, [0, 1]= 0, [0, 2]=m02, [0, 3]= 0,
            [1, 0]= 0, [1, 1]=m11, [1, 2]=m12, [1, 3]= 0,
            [2, 0]= 0, [2, 1]= 0, [2, 2]=m22, [2, 3]=m23,
            [3, 0]= 0, [3, 1]= 0, [3, 2]=m32, [3, 3]= 0
        };
    }

    /*
    * Render all the components in the game
    **/
    public void Render(){
        // The elapsed time is truncated to whole seconds. 12.9 s of play plus 30 s paused gives 42
        // s.
        DateTime timeNow = DateTime.Now;

        timeElapsed = new TimeSpan(0,0,(int)((timeNow-gameInstance.GameStartTime).TotalSeconds +
                headStartTimeAdd.TotalSeconds+
                pausedTimeElapsed.TotalSeconds));

        // A brake lasts just over one second: once that has passed, the saved speed comes back and
        // the brake markers are cleared.
        if( m_hero.breakStartTime.Ticks != 0 || m_hero.beforeBreakSpeed != 0){

            TimeSpan time = System.DateTime.Now - m_hero.breakStartTime;

            if(time.TotalSeconds > 1){
                m_hero.speed = m_hero.beforeBreakSpeed;
                m_hero.breakStartTime = new DateTime(0);
                m_hero.beforeBreakSpeed = 0f;
            }
        }

        // When distanceCovered passes headStart, the head start ends and headStart/(speed×40)
        // seconds are added to the clock. For 1000 and speed 2.5 that is 10 s.
        if( headStartOn && Common.carlist[carIndex].headStart < distanceCovered){
            headStartOn = false;
            headStartTimeAdd = new TimeSpan(0,0,(int)(Common.carlist[carIndex].headStart/(Common.carlist[carIndex].speed*40)));
        }

        //game over is set to true if coins are 0 and no powerUp
        //Blast a bomb when coins come to zero
        if(((coinsCollected + Common.carlist[carIndex].initalCoins)*Common.carlist[carIndex].coinDistanceValue + powerTotalDistanceCovered) > distanceCovered ||
                powerType%2 == 0 || powerType%5 == 0 || gameInstance.headStartOn == true){
            // Reached while the budget (coins + initalCoins) × coinDistanceValue +
            // powerTotalDistanceCovered exceeds distanceCovered, or the car is protected. With 10
            // + 20 coins worth 5 each the run goes on until 150. Paused or help frames skip Step,
            // so nothing moves.
            if(!gamePaused && !helpPageOn){
                Step();
            }
        }else{
            // Once the budget is spent, gameOver is set. The sound, the blast effect and the
            // hero's upward kick of 0.5 happen only once, because bombBlast is then non-null.
            if(!gamePaused && !helpPageOn){
                gameOver = true;

                if(bombBlast == null){
                    AudioManager.instance.game_over.Play();

                    bombBlast = new Effects(5,m_hero.m_centre);
                    m_hero.velocity[1] = 0.5f;

                }
            }
        }

        // Vertical field of view 50 degrees with a 0.01 near plane: top = 0.01 × tan(25°) ≈
        // 0.00466.
        float fov = 50;
        float aspectRatio = m_windowWidth*1.0f/m_windowHeight;
        float top = (float)(0.01*Math.Tan(Common.DEGREES_TO_RADIANS(fov)/2));

        float offsetZ = (m_hero.m_centre[0] - virtualPoint[0] + m_hero.m_centre[2] - virtualPoint[2])*4;

        offsetZ = 0f;

        // With offsetZ at zero, right and left both equal top, and the projection's horizontal
        // bounds are these times the aspect ratio.
        float right = (float)(0.01*Math.Tan(Common.DEGREES_TO_RADIANS(fov - offsetZ)/2));
        float left =  (float)(0.01*Math.Tan(Common.DEGREES_TO_RADIANS(fov + offsetZ)/2));

        SineOfRotatedAngle = (float) Math.Sin(Common.DEGREES_TO_RADIANS(gameInstance.currentRotatedAngle));
        CosOfRotatedAngle = (float) Math.Cos(Common.DEGREES_TO_RADIANS(gameInstance.currentRotatedAngle));

        // The first bound passed is positive and the second negative, so right - left inside
        // PerspectiveOffCenter is negative and m00 mirrors x.
        Camera.main.projectionMatrix = PerspectiveOffCenter(right*(m_windowWidth*1.0f/m_windowHeight), -left*(m_windowWidth*1.0f/m_windowHeight), -top, top, 0.01f, 1000f);

        // The camera sits initialZ behind virtualPoint along the heading, at height 1, and looks
        // at virtualPoint on y = 0. At angle 0 it is at (x, 1, z - initialZ).
        Camera.main.transform.position =  new Vector3(
                virtualPoint[0]+m_hero.initialZ*SineOfRotatedAngle,
                1,
                virtualPoint[2]-m_hero.initialZ*CosOfRotatedAngle);

        Camera.main.transform.LookAt(new Vector3(virtualPoint[0],0,virtualPoint[2]),Vector3.up);

        // Draw order matters because the passes share the static quad, UV and colour buffers:
        // background, ponds, road, best-score flags, both barricade lists, coins and powers, cars
        // and friend flags, trees and map flags, blast, hero, missile, then the HUD.
        m_backGround.Render();
        m_backGround.groundRender();

        RenderingEngine.rdrEngine.setMaterialPass(4);
        for(int i = roadSegmentList.Count-1; i >= 0;i--){
            for(int j = 0; j < roadSegmentList[i].pondList.Count;j++){
                // Each pond resets the shared UVs to the full 0 to 1 rectangle right before it
                // draws.
                GameController.setTexCoords(0,0,1,0,0,1,1,1);
                roadSegmentList[i].pondList[j].Render();
            }
        }

        if(locationIndex == Common.LOCATION_INDEX_FOREST){
            RenderingEngine.rdrEngine.setMaterialPass(2);
        }else if(locationIndex == Common.LOCATION_INDEX_DESERT){
            RenderingEngine.rdrEngine.setMaterialPass(16);
        }else if(locationIndex == Common.LOCATION_INDEX_SNOW){
            RenderingEngine.rdrEngine.setMaterialPass(18);
        }

        for(int i = roadSegmentList.Count-1; i >= 0;i--){
            roadSegmentList[i].Render();
        }

        for(int i = flagList.Count-1;i >= 0;i--){
            if(flagList[i].m_type == 2){
                flagList[i].Render();
            }
        }
        RenderingEngine.rdrEngine.setMaterialPass(10);

        // The quad and UVs set here stay in the shared buffers for the whole staticBaracadesList
        // loop. The next block swaps them for staticVlcList.
        GameController.setTexCoords(0.0f,0.0f,1.0f,0.0f,0.0f,0.6796875f,1.0f,0.6796875f);
        GameController.setVerticess(-0.8f,-0.6f,0.0f,
                0.8f,-0.6f,0.0f,
                -0.8f,0.9f,0.0f,
                0.8f,0.9f,0.0f);

        for(int i = staticBaracadesList.Count-1;i >= 0;i--){
            staticBaracadesList[i].Render();
        }

        
        GameController.setTexCoords(0.0f,0.0f,0.7578125f,0.0f,0.0f,1.0f,0.7578125f,1.0f);
        GameController.setVerticess(-0.5f,-0.6f,0.0f,
                0.5f,-0.6f,0.0f,
                -0.5f,0.9f,0.0f,
                0.5f,0.9f,0.0f);

        RenderingEngine.rdrEngine.setMaterialPass(11);

        for(int i = staticVlcList.Count-1;i >= 0;i--){
            staticVlcList[i].Render();
        }

        RenderingEngine.rdrEngine.setMaterialPass(7);

        setTranslate(0, 0, 0);

        // Coins share one matrix with no translation, turned by -currentRotatedAngle around y and
        // scaled 0.55 × 0.55, stored in Coin.m before the coin loop.
        rotation.eulerAngles = new Vector3(0, -(gameInstance.currentRotatedAngle), 0);
        setScale(0.55f, 0.55f, 1);

        Coin.m = Matrix4x4.TRS(translateVector, rotation, scaleVector);

        for(int i = coinsList.Count-1;i >= 0;i--){
            coinsList[i].Render();
        }

        for(int i = 0; i < powerList.Count; i++){
            powerList[i].Render();
        }

        RenderingEngine.rdrEngine.setMaterialPass(6);

        sortCars();

        for(int i = otherCarList.Count-1;i >= 0 ;i--){
            otherCarList[i].Render();
        }

        for(int i = flagList.Count-1;i >= 0;i--){
            if(flagList[i].m_type == 1){
                flagList[i].Render();
            }
        }

        RenderingEngine.rdrEngine.setMaterialPass(8);

        GameController.setVerticess(-0.5f,0.0f,0.0f,
                0.5f,0.0f,0.0f,
                -0.5f,1f,0.0f,
                0.5f,1f,0.0f);

        // Setting prevType to -1 makes the first tree set its UVs. After that, UVs are only
        // rewritten when treeOrSignBoard differs from prevType.
        TreesAndSignBoards.prevType = -1;

        for(int i = roadSegmentList.Count-1; i >= 0;i--){
            for(int j = 0; j < roadSegmentList[i].treesAndSignBoardsList.Count;j++){

                if(locationIndex == Common.LOCATION_INDEX_FOREST && TreesAndSignBoards.prevType !=roadSegmentList[i].treesAndSignBoardsList[j].treeOrSignBoard){
                    if(roadSegmentList[i].treesAndSignBoardsList[j].treeOrSignBoard != 0){
                        GameController.setTexCoords(0.17382812f,0.03515625f,0.2685547f,0.03515625f,0.17382812f,0.86328125f,0.2685547f,0.86328125f);
                    }else{
                        GameController.setTexCoords(0.0f,0.0f,0.1640625f,0.0f,0.0009765625f,0.86328125f,0.1640625f,0.86328125f);
                    }
                }else if(locationIndex == Common.LOCATION_INDEX_DESERT && TreesAndSignBoards.prevType !=roadSegmentList[i].treesAndSignBoardsList[j].treeOrSignBoard){
                    //DESERT
                    short x = 0;
                    short x1 = 0;
                    short y = 0;
                    short y1 = 0;

                    int type = roadSegmentList[i].treesAndSignBoardsList[j].treeOrSignBoard;

                    // Desert rectangles are stored in pixels. Dividing x by 1024 and y by 256
                    // turns them into UVs: case 1's x range 450 to 512 becomes about 0.439 to 0.5.
                    // A type outside 0 to 4 keeps all zeros, giving an empty rectangle.
                    switch(type){
                    case 0:
                        x = 282;
                        x1 = 443;
                        y = 8;
                        y1 = 165;
                        break;
                    case 1:
                        x = 450;
                        x1 = 512;
                        y = 6;
                        y1 = 154;
                        break;
                    case 2:
                        x = 512;
                        x1 = 688;
                        y = 3;
                        y1 = 156;
                        break;
                    case 3:
                        x = 556;
                        x1 = 641;
                        y = 164;
                        y1 = 221;
                        break;
                    case 4:
                        x = 290;
                        x1 = 528;
                        y = 188;
                        y1 = 208;
                        break;
                    }

                    GameController.setTexCoords(x/1024.0f,y/256.0f,x1/1024.0f,y/256.0f,x/1024.0f,y1/256.0f,x1/1024.0f,y1/256.0f);
                }else if(locationIndex == Common.LOCATION_INDEX_SNOW && TreesAndSignBoards.prevType !=roadSegmentList[i].treesAndSignBoardsList[j].treeOrSignBoard){
                    //SNOW
                    if(roadSegmentList[i].treesAndSignBoardsList[j].treeOrSignBoard != 0){
                        GameController.setTexCoords(0.8691406f,0.01171875f,0.98828125f,0.01171875f,0.8691406f,0.875f,0.98828125f,0.875f);
                    }else{
                        GameController.setTexCoords(0.6972656f,0.015625f,0.8691406f,0.015625f,0.6972656f,0.85546875f,0.8691406f,0.85546875f);
                    }
                }
                roadSegmentList[i].treesAndSignBoardsList[j].Render();
            }

        }

        for(int i = flagList.Count-1;i >= 0;i--){
            if(flagList[i].m_type == 0){
                flagList[i].Render();
            }
        }
        // If a blast exists, the colour is reset to opaque white before it draws and stays that
        // way for the hero.
        GameController.setColor(1, 1, 1, 1*gameInstance.globalAlpha);

        if(bombBlast != null){
            GameController.setColor(1, 1, 1, 1);
            bombBlast.Render();
        }

        m_hero.Render();

        if(missile != null){
            RenderingEngine.rdrEngine.setMaterialPass(24);
            missile.Render();
        }

        createPanel();

        // Shows at most one of the four HUD meters. Head start has priority. Next comes the meter
        // for lastPowerCollected while powerMessageCounter runs, or the super-run meter whenever
        // powerType is even. Otherwise all are hidden. Each SetActive call is guarded by
        // activeSelf.
        if(headStartOn){
            if(!(RenderingEngine.rdrEngine.headStartMeter.activeSelf)){
                RenderingEngine.rdrEngine.headStartMeter.SetActive(true);
            }
            if(RenderingEngine.rdrEngine.superRunMeter.activeSelf){
                RenderingEngine.rdrEngine.superRunMeter.SetActive(false);
            }

            if(RenderingEngine.rdrEngine.coinsMeter.activeSelf){
                RenderingEngine.rdrEngine.coinsMeter.SetActive(false);
            }

            if(RenderingEngine.rdrEngine.missiliesMeter.activeSelf){
                RenderingEngine.rdrEngine.missiliesMeter.SetActive(false);
            }

            // The head start text is rebuilt only when the value differs from the cached
            // headstartLast.
            if(headstartLast != (int)Common.carlist[carIndex].headStart){
                headstartLast = (int)Common.carlist[carIndex].headStart;
                RenderingEngine.rdrEngine.headStartMeterValue.text = headstartLast.ToString() + " m";
            }
        }else if(powerMessageCounter != 0 || powerType%2 == 0){

            // An even powerType forces case 2 whatever lastPowerCollected holds.
            switch(powerType%2 != 0 ? lastPowerCollected: 2){
            case 2:
                if(!(RenderingEngine.rdrEngine.superRunMeter.activeSelf)){
                    RenderingEngine.rdrEngine.superRunMeter.SetActive(true);
                }
                if(RenderingEngine.rdrEngine.headStartMeter.activeSelf){
                    RenderingEngine.rdrEngine.headStartMeter.SetActive(false);
                }

                if(RenderingEngine.rdrEngine.coinsMeter.activeSelf){
                    RenderingEngine.rdrEngine.coinsMeter.SetActive(false);
                }

                if(RenderingEngine.rdrEngine.missiliesMeter.activeSelf){
                    RenderingEngine.rdrEngine.missiliesMeter.SetActive(false);
                }
                break;
            case 3:
                if(!(RenderingEngine.rdrEngine.coinsMeter.activeSelf)){
                    RenderingEngine.rdrEngine.coinsMeter.SetActive(true);
                }

                if(RenderingEngine.rdrEngine.headStartMeter.activeSelf){
                    RenderingEngine.rdrEngine.headStartMeter.SetActive(false);
                }

                if(RenderingEngine.rdrEngine.superRunMeter.activeSelf){
                    RenderingEngine.rdrEngine.superRunMeter.SetActive(false);
                }

                if(RenderingEngine.rdrEngine.missiliesMeter.activeSelf){
                    RenderingEngine.rdrEngine.missiliesMeter.SetActive(false);
                }
                break;
            case 11:
                if(!(RenderingEngine.rdrEngine.missiliesMeter.activeSelf)){
                    RenderingEngine.rdrEngine.missiliesMeter.SetActive(true);
                }


                if(RenderingEngine.rdrEngine.headStartMeter.activeSelf){
                    RenderingEngine.rdrEngine.headStartMeter.SetActive(false);
                }

                if(RenderingEngine.rdrEngine.superRunMeter.activeSelf){
                    RenderingEngine.rdrEngine.superRunMeter.SetActive(false);
                }

                if(RenderingEngine.rdrEngine.coinsMeter.activeSelf){
                    RenderingEngine.rdrEngine.coinsMeter.SetActive(false);
                }
                break;

            }
            // The message counter runs down only during live play, so pausing keeps the meter up.
            if(!gamePaused && !gameOver && powerMessageCounter > 0){
                powerMessageCounter--;
            }
        }else{
            if(RenderingEngine.rdrEngine.missiliesMeter.activeSelf){
                RenderingEngine.rdrEngine.missiliesMeter.SetActive(false);
            }

            if(RenderingEngine.rdrEngine.headStartMeter.activeSelf){
                RenderingEngine.rdrEngine.headStartMeter.SetActive(false);
            }

            if(RenderingEngine.rdrEngine.superRunMeter.activeSelf){
                RenderingEngine.rdrEngine.superRunMeter.SetActive(false);
            }

            if(RenderingEngine.rdrEngine.coinsMeter.activeSelf){
                RenderingEngine.rdrEngine.coinsMeter.SetActive(false);
            }
        }

        // The game-over text appears once there is no blast or its renderCtr has gone negative.
        // Position and scale are mapped from the 320×480 layout: on a 640×960 screen it lands at
        // (100, 480).
        if(gameOver){
            if((bombBlast == null || (bombBlast != null && bombBlast.renderCtr < 0))){
                RenderingEngine.rdrEngine.textCanvas[0].text = gameOverText;

                RenderingEngine.rdrEngine.textCanvas[0].transform.position = new Vector3(50*Screen.width/320,240*Screen.height/480, 0.0f);

                RenderingEngine.rdrEngine.textCanvas[0].transform.localScale = new Vector3(RenderingEngine.parentScaleX *2*Screen.width/320.0f,RenderingEngine.parentScaleY * 2*Screen.height/480.0f, 1.0f);
            }
        }

        if(helpPageOn){
            if(!RenderingEngine.rdrEngine.helpPage.activeSelf){
                RenderingEngine.rdrEngine.helpPage.SetActive(true);
            }
        }else{
            if(RenderingEngine.rdrEngine.helpPage.activeSelf){
                RenderingEngine.rdrEngine.helpPage.SetActive(false);
            }
        }

        // Once the blast is destroyed (or never existed), the score is stored and the game-over
        // screen is requested. This repeats on every later frame.
        if(!gamePaused && gameOver){
            if(bombBlast == null || (bombBlast != null && bombBlast.destroyed)){
                Game.currentScore = gameInstance.distanceCovered;
                RenderingEngine.rdrEngine.showGameOver(gameInstance.distanceCovered);
            }
        }
    }

    /*
    * Create the game panel
    **/
    public void createPanel(){
        // Distance text is rebuilt only when distance/10 changes. It shows that value times ten,
        // padded to eight digits: 1234.5 gives 123, then "00001230".
        if(distanceCoveredLast != (int)(distanceCovered/10)){
            distanceCoveredLast = (int)(distanceCovered/10);
            if(distanceCovered > 9999999){
                RenderingEngine.rdrEngine.distanceValue.text = (distanceCoveredLast*10).ToString();
            }else if(distanceCovered > 999999){
                RenderingEngine.rdrEngine.distanceValue.text = "0"+(distanceCoveredLast*10).ToString();
            }else if(distanceCovered > 99999){
                RenderingEngine.rdrEngine.distanceValue.text = "00"+(distanceCoveredLast*10).ToString();
            }else if(distanceCovered > 9999){
                RenderingEngine.rdrEngine.distanceValue.text = "000"+(distanceCoveredLast*10).ToString();
            }else if(distanceCovered > 999){
                RenderingEngine.rdrEngine.distanceValue.text = "0000"+(distanceCoveredLast*10).ToString();
            }else if(distanceCovered > 99){
                RenderingEngine.rdrEngine.distanceValue.text = "00000"+(distanceCoveredLast*10).ToString();
            }else if(distanceCovered > 9){
                RenderingEngine.rdrEngine.distanceValue.text = "000000"+(distanceCoveredLast*10).ToString();
            }else{
                RenderingEngine.rdrEngine.distanceValue.text = "0000000"+(distanceCoveredLast*10).ToString();
            }
        }

        // Remaining distance to the next map flag, in tens, truncated. It is padded to seven
        // characters below 100000: 1500 gives "0015000" and 15 gives "0000150".
        int distanceToNextFlag = 0;

        if(Common.flagsTaken[locationIndex] != Common.MAX_FLAGS_PER_MAP){
            distanceToNextFlag = (int)((Common.flagsDistances[locationIndex,Common.flagsTaken[locationIndex]] - distanceCovered)/10);
            if(distanceToNextFlagLast != distanceToNextFlag){
                distanceToNextFlagLast = distanceToNextFlag;
                if(distanceToNextFlag > 9999){
                    RenderingEngine.rdrEngine.nextStarValue.text = (distanceToNextFlag * 10).ToString();
                }else if(distanceToNextFlag > 9999){
                    RenderingEngine.rdrEngine.nextStarValue.text = "0"+ (distanceToNextFlag*10).ToString();
                }else if(distanceToNextFlag > 999){
                    RenderingEngine.rdrEngine.nextStarValue.text = "00"+ (distanceToNextFlag * 10).ToString();
                }else if(distanceToNextFlag > 99){
                    RenderingEngine.rdrEngine.nextStarValue.text = "000"+ (distanceToNextFlag*10).ToString();
                }else if(distanceToNextFlag > 9){
                    RenderingEngine.rdrEngine.nextStarValue.text = "0000"+ (distanceToNextFlag*10).ToString();
                }else{
                    RenderingEngine.rdrEngine.nextStarValue.text = "00000"+ (distanceToNextFlag*10).ToString();
                }
            }
        }else{
            // With every flag on the map taken, dashes are written once and the cache is set to
            // -1.
            if(distanceToNextFlagLast != -1){
                distanceToNextFlagLast = -1;
                RenderingEngine.rdrEngine.nextStarValue.text = "------ ";
            }
        }

        showBombStatus();

        showStarStatus();
    }

    /// <summary>
    /// Each side value is the 2D cross product on the xz plane of (point - edge start) with (edge
    /// end - edge start). side1 and side2 test the start and end edges, side3 and side4 the two
    /// side edges. A point with the same non-zero sign on both edges of a pair is outside. Zero
    /// counts as inside, so points on a border belong to the segment.
    /// </summary>
    public bool checkPointLiesWithinRoadSegment(int index,float[] m_centre) {
        RoadSegment roadSegment = roadSegmentList[index];

        // Example with edge start (0,0) and end (1,0) on x,z, and a point at x 0.5, z 2: 0.5 × 0 -
        // 2 × 1 = -2.
        float side1 = ((m_centre[0] - roadSegment.outerSquareVertices[0,0]) * (roadSegment.outerSquareVertices[1,2] - roadSegment.outerSquareVertices[0,2]) -
                (m_centre[2] - roadSegment.outerSquareVertices[0,2]) * (roadSegment.outerSquareVertices[1,0] - roadSegment.outerSquareVertices[0,0]));
        float side2;

        // Which rows form the far edge depends on the turn, matching the rows AdjustPositions
        // chains the next segment from: 2→3 when straight, 3→1 for a positive angle, 0→2 for a
        // negative one.
        if(roadSegment.angle == 0){
            side2 = ((m_centre[0] - roadSegment.outerSquareVertices[2,0]) * (roadSegment.outerSquareVertices[3,2] - roadSegment.outerSquareVertices[2,2]) -
                    (m_centre[2] - roadSegment.outerSquareVertices[2,2]) * (roadSegment.outerSquareVertices[3,0] - roadSegment.outerSquareVertices[2,0]));
        }else if(roadSegment.angle > 0){
            side2 = ((m_centre[0] - roadSegment.outerSquareVertices[3,0]) * (roadSegment.outerSquareVertices[1,2] - roadSegment.outerSquareVertices[3,2]) -
                    (m_centre[2] - roadSegment.outerSquareVertices[3,2]) * (roadSegment.outerSquareVertices[1,0] - roadSegment.outerSquareVertices[3,0]));
        }else{
            side2 = ((m_centre[0] - roadSegment.outerSquareVertices[0,0]) * (roadSegment.outerSquareVertices[2,2] - roadSegment.outerSquareVertices[0,2]) -
                    (m_centre[2] - roadSegment.outerSquareVertices[0,2]) * (roadSegment.outerSquareVertices[2,0] - roadSegment.outerSquareVertices[0,0]));
        }

        float side3 = ((m_centre[0] - roadSegment.outerSquareVertices[0,0]) * (roadSegment.outerSquareVertices[2,2] - roadSegment.outerSquareVertices[0,2]) -
                (m_centre[2] - roadSegment.outerSquareVertices[0,2]) * (roadSegment.outerSquareVertices[2,0] - roadSegment.outerSquareVertices[0,0]));
        float side4 = ((m_centre[0] - roadSegment.outerSquareVertices[1,0]) * (roadSegment.outerSquareVertices[3,2] - roadSegment.outerSquareVertices[1,2]) -
                (m_centre[2] - roadSegment.outerSquareVertices[1,2]) * (roadSegment.outerSquareVertices[3,0] - roadSegment.outerSquareVertices[1,0]));

        if((side1 > 0 && side2 > 0) || (side1 < 0 && side2 < 0) || (side3 > 0 && side4 > 0) || (side3 < 0 && side4 < 0)){
            return false;
        }

        return true;
    }

    /// <summary>
    /// Returns true only when the far-edge cross product is exactly 0.0, meaning the point lies on
    /// the line through that edge. Near misses from float rounding return false.
    /// </summary>
    public bool checkPointLiesOnLastLineOfRoadSegment(int index,float[] m_centre){
        RoadSegment roadSegment = roadSegmentList[index];

        float side2;

        if(roadSegment.angle == 0){
            side2 = ((m_centre[0] - roadSegment.outerSquareVertices[2,0]) * (roadSegment.outerSquareVertices[3,2] - roadSegment.outerSquareVertices[2,2]) -
                    (m_centre[2] - roadSegment.outerSquareVertices[2,2]) * (roadSegment.outerSquareVertices[3,0] - roadSegment.outerSquareVertices[2,0]));
        }else if(roadSegment.angle > 0){
            side2 = ((m_centre[0] - roadSegment.outerSquareVertices[3,0]) * (roadSegment.outerSquareVertices[1,2] - roadSegment.outerSquareVertices[3,2]) -
                    (m_centre[2] - roadSegment.outerSquareVertices[3,2]) * (roadSegment.outerSquareVertices[1,0] - roadSegment.outerSquareVertices[3,0]));
        }else{
            side2 = ((m_centre[0] - roadSegment.outerSquareVertices[0,0]) * (roadSegment.outerSquareVertices[2,2] - roadSegment.outerSquareVertices[0,2]) -
                    (m_centre[2] - roadSegment.outerSquareVertices[0,2]) * (roadSegment.outerSquareVertices[2,0] - roadSegment.outerSquareVertices[0,0]));
        }

        if(side2 != 0){
            return false;
        }

        return true;
    }

    public void printText(string textToPrint){
    }

    /// <summary>
    /// Boxes overlap unless the centre distance on some axis exceeds the sum of half-sizes;
    /// touching counts as overlap. Hero and car x half-sizes 0.55 + 0.55 = 1.1, so centres 1.0
    /// apart still overlap on x.
    /// </summary>
    public bool testAABBAABB(AABB a,AABB b){
        float t;

        float Ax = a.c[0];
        float Ay = a.c[1];
        float Az = a.c[2];
        float Bx = b.c[0];
        float By = b.c[1];
        float Bz = b.c[2];

        t = Ax - Bx;
        float dX = Math.Abs(t);
        t = Ay - By;
        float dY = Math.Abs(t);
        t = Az - Bz;
        float dZ = Math.Abs(t);

        if(dX > a.r[0] + b.r[0])
            return false;
        if(dY > a.r[1] + b.r[1])
            return false;
        if(dZ > a.r[2] + b.r[2])
            return false;

        return true;
    }

    /// <summary>
    /// Places three rows of three objects at distance, +10 and +20 (nine in all). Before 30 seconds
    /// they are type 1 (staticVlcList), after that type 0.
    /// </summary>
    public void barricades3X3(float distance, int freeLane){

        int type = timeElapsed.TotalSeconds < 30.0f? 1 :0;

        // Lanes blocked per argument: -3 blocks -3, -1, 1 (3 stays open); 3 blocks -1, 1, 3 (-3
        // open); 1 blocks 3, -3, -1; -1 blocks -3, 1, 3. Any other value places nothing.
        switch (freeLane) {
        case -3:

            for(int i = 0;i < 3;i++){
                staticObjects tempV = new staticObjects(-3+i*2,roadSegmentList.Count-1,distance,type);
                if(type == 0){
                    staticBaracadesList.Add(tempV);
                }else{
                    staticVlcList.Add(tempV);
                }
                staticObjects tempV1 = new staticObjects(-3+i*2,roadSegmentList.Count-1,distance+10,type);
                if(type == 0){
                    staticBaracadesList.Add(tempV1);
                }else{
                    staticVlcList.Add(tempV1);
                }

                staticObjects tempV2 = new staticObjects(-3+i*2,roadSegmentList.Count-1,distance+20,type);
                if(type == 0){
                    staticBaracadesList.Add(tempV2);
                }else{
                    staticVlcList.Add(tempV2);
                }
            }

            break;
        case 3:

            for(int i = 0; i < 3; i++){
                staticObjects tempV = new staticObjects(-1+i*2,roadSegmentList.Count-1,distance,type);
                if(type == 0){
                    staticBaracadesList.Add(tempV);
                }else{
                    staticVlcList.Add(tempV);
                }
                staticObjects tempV1 = new staticObjects(-1+i*2,roadSegmentList.Count-1,distance+10,type);
                if(type == 0){
                    staticBaracadesList.Add(tempV1);
                }else{
                    staticVlcList.Add(tempV1);
                }

                staticObjects tempV2 = new staticObjects(-1+i*2,roadSegmentList.Count-1,distance+20,type);
                if(type == 0){
                    staticBaracadesList.Add(tempV2);
                }else{
                    staticVlcList.Add(tempV2);
                }
            }
            break;
        case 1:
            for(int i = 0; i < 3; i++){
                staticObjects tempV = new staticObjects(i == 0?3:-3+(i-1)*2,roadSegmentList.Count-1,distance,type);
                if(type == 0){
                    staticBaracadesList.Add(tempV);
                }else{
                    staticVlcList.Add(tempV);
                }
                staticObjects tempV1 = new staticObjects(i == 0?3:-3+(i-1)*2,roadSegmentList.Count-1,distance+10,type);
                if(type == 0){
                    staticBaracadesList.Add(tempV1);
                }else{
                    staticVlcList.Add(tempV1);
                }

                staticObjects tempV2 = new staticObjects(i == 0?3:-3+(i-1)*2,roadSegmentList.Count-1,distance+20,type);
                if(type == 0){
                    staticBaracadesList.Add(tempV2);
                }else{
                    staticVlcList.Add(tempV2);
                }
            }
            break;
        case -1:

            for(int i = 0; i < 3; i++){
                staticObjects tempV = new staticObjects(i == 0?-3:1+(i-1)*2,roadSegmentList.Count-1,distance,type);
                if(type == 0){
                    staticBaracadesList.Add(tempV);
                }else{
                    staticVlcList.Add(tempV);
                }
                staticObjects tempV1 = new staticObjects(i == 0?-3:1+(i-1)*2,roadSegmentList.Count-1,distance+10,type);
                if(type == 0){
                    staticBaracadesList.Add(tempV1);
                }else{
                    staticVlcList.Add(tempV1);
                }

                staticObjects tempV2 = new staticObjects(i == 0?-3:1+(i-1)*2,roadSegmentList.Count-1,distance+20,type);
                if(type == 0){
                    staticBaracadesList.Add(tempV2);
                }else{
                    staticVlcList.Add(tempV2);
                }
            }
            break;

        }
    }

    /// <summary>
    /// Same lane sets as barricades3X3, but two rows at distance and +10 (six objects).
    /// </summary>
    public void barricades3X2(float distance, int freeLane){

        int type = timeElapsed.TotalSeconds < 30.0f? 1 :0;

        switch (freeLane) {
        case -3:

            for(int i = 0;i < 3; i++){
                staticObjects tempV = new staticObjects(-3+i*2,roadSegmentList.Count-1,distance,type);
                if(type == 0){
                    staticBaracadesList.Add(tempV);
                }else{
                    staticVlcList.Add(tempV);
                }
                staticObjects tempV1 = new staticObjects(-3+i*2,roadSegmentList.Count-1,distance+10,type);
                if(type == 0){
                    staticBaracadesList.Add(tempV1);
                }else{
                    staticVlcList.Add(tempV1);
                }
            }

            break;
        case 3:

            for(int i = 0;i < 3; i++){
                staticObjects tempV = new staticObjects(-1+i*2,roadSegmentList.Count-1,distance,type);
                if(type == 0){
                    staticBaracadesList.Add(tempV);
                }else{
                    staticVlcList.Add(tempV);
                }
                staticObjects tempV1 = new staticObjects(-1+i*2,roadSegmentList.Count-1,distance+10,type);
                if(type == 0){
                    staticBaracadesList.Add(tempV1);
                }else{
                    staticVlcList.Add(tempV1);
                }
            }
            break;
        case 1:
            for(int i = 0; i < 3; i++){
                staticObjects tempV = new staticObjects(i == 0?3:-3+(i-1)*2,roadSegmentList.Count-1,distance,type);
                if(type == 0){
                    staticBaracadesList.Add(tempV);
                }else{
                    staticVlcList.Add(tempV);
                }
                staticObjects tempV1 = new staticObjects(i == 0?3:-3+(i-1)*2,roadSegmentList.Count-1,distance+10,type);
                if(type == 0){
                    staticBaracadesList.Add(tempV1);
                }else{
                    staticVlcList.Add(tempV1);
                }
            }
            break;
        case -1:

            for(int i = 0; i < 3; i++){
                staticObjects tempV = new staticObjects(i == 0?-3:1+(i-1)*2,roadSegmentList.Count-1,distance,type);
                if(type == 0){
                    staticBaracadesList.Add(tempV);
                }else{
                    staticVlcList.Add(tempV);
                }
                staticObjects tempV1 = new staticObjects(i == 0?-3:1+(i-1)*2,roadSegmentList.Count-1,distance+10,type);
                if(type == 0){
                    staticBaracadesList.Add(tempV1);
                }else{
                    staticVlcList.Add(tempV1);
                }
            }
            break;

        }
    }

    /// <summary>
    /// Same lane sets with a single row at distance (three objects). barricadeLeftRightLeft repeats
    /// these rows.
    /// </summary>
    public void barricades3X1(float distance, int freeLane){

        int type = timeElapsed.TotalSeconds < 30.0f? 1 :0;

        switch (freeLane) {
        case -3:

            for(int i = 0;i < 3;i++){
                staticObjects tempV = new staticObjects(-3+i*2,roadSegmentList.Count-1,distance,type);
                if(type == 0){
                    staticBaracadesList.Add(tempV);
                }else{
                    staticVlcList.Add(tempV);
                }
            }

            break;
        case 3:
            for(int i = 0;i < 3;i++){
                staticObjects tempV = new staticObjects(-1+i*2,roadSegmentList.Count-1,distance,type);
                if(type == 0){
                    staticBaracadesList.Add(tempV);
                }else{
                    staticVlcList.Add(tempV);
                }
            }
            break;
        case 1:
            for(int i = 0; i < 3; i++){
                staticObjects tempV = new staticObjects(i == 0?3:-3+(i-1)*2,roadSegmentList.Count-1,distance,type);
                if(type == 0){
                    staticBaracadesList.Add(tempV);
                }else{
                    staticVlcList.Add(tempV);
                }
            }
            break;
        case -1:

            for(int i = 0; i < 3; i++){
                staticObjects tempV = new staticObjects(i == 0?-3:1+(i-1)*2,roadSegmentList.Count-1,distance,type);
                if(type == 0){
                    staticBaracadesList.Add(tempV);
                }else{
                    staticVlcList.Add(tempV);
                }
            }
            break;
        }
    }

    /// <summary>
    /// Two objects side by side in the given lanes at one distance, with the type chosen by the
    /// same 30-second rule.
    /// </summary>
    public void barricades2X1(float distance, int lane1 ,int lane2){

        int type = timeElapsed.TotalSeconds < 30.0f? 1 :0;

        staticObjects tempV = new staticObjects(lane1,roadSegmentList.Count-1,distance,type);
        if(type == 0){
            staticBaracadesList.Add(tempV);
        }else{
            staticVlcList.Add(tempV);
        }
        staticObjects tempV1 = new staticObjects(lane2,roadSegmentList.Count-1,distance,type);
        if(type == 0){
            staticBaracadesList.Add(tempV1);
        }else{
            staticVlcList.Add(tempV1);
        }
    }

    /// <summary>
    /// The two lanes blocked in two rows, at distance and distance + 10.
    /// </summary>
    public void barricades2X2(float distance,int lane1,int lane2){

        int type = timeElapsed.TotalSeconds < 30.0f? 1 :0;

        for(int i = 0; i < 2;i++){
            staticObjects tempV = new staticObjects(lane1,roadSegmentList.Count-1,distance+10*i,type);
            if(type == 0){
                staticBaracadesList.Add(tempV);
            }else{
                staticVlcList.Add(tempV);
            }
            staticObjects tempV1 = new staticObjects(lane2,roadSegmentList.Count-1,distance+10*i,type);
            if(type == 0){
                staticBaracadesList.Add(tempV1);
            }else{
                staticVlcList.Add(tempV1);
            }
        }
    }

    /// <summary>
    /// The two lanes blocked in three rows, at distance, +10 and +20.
    /// </summary>
    public void barricades2X3(float distance,int lane1,int lane2){

        int type = timeElapsed.TotalSeconds < 30.0f? 1 :0;

        for(int i = 0; i < 3;i++){
            staticObjects tempV = new staticObjects(lane1,roadSegmentList.Count-1,distance+10*i,type);
            if(type == 0){
                staticBaracadesList.Add(tempV);
            }else{
                staticVlcList.Add(tempV);
            }
            staticObjects tempV1 = new staticObjects(lane2,roadSegmentList.Count-1,distance+10*i,type);
            if(type == 0){
                staticBaracadesList.Add(tempV1);
            }else{
                staticVlcList.Add(tempV1);
            }
        }
    }

    /// <summary>
    /// A single object placed 10 beyond distance, not at it.
    /// </summary>
    public void barricades1X1(float distance,int lane1){

        int type = timeElapsed.TotalSeconds < 30.0f? 1 :0;

        staticObjects tempV = new staticObjects(lane1,roadSegmentList.Count-1,distance+10,type);
        if(type == 0){
            staticBaracadesList.Add(tempV);
        }else{
            staticVlcList.Add(tempV);
        }
    }

    /// <summary>
    /// One lane blocked in rows spaced 10 apart, starting at distance. barricades1X3 and
    /// barricades1X4 do the same with three and four rows.
    /// </summary>
    public void barricades1X2(float distance,int lane1){

        int type = timeElapsed.TotalSeconds < 30.0f? 1 :0;

        for(int i = 0; i < 2;i++){
            staticObjects tempV = new staticObjects(lane1,roadSegmentList.Count-1,distance+10*i,type);
            if(type == 0){
                staticBaracadesList.Add(tempV);
            }else{
                staticVlcList.Add(tempV);
            }
        }
    }

    public void barricades1X3(float distance,int lane1){

        int type = timeElapsed.TotalSeconds < 30.0f? 1 :0;

        for(int i = 0; i < 3;i++){
            staticObjects tempV = new staticObjects(lane1,roadSegmentList.Count-1,distance+10*i,type);
            if(type == 0){
                staticBaracadesList.Add(tempV);
            }else{
                staticVlcList.Add(tempV);
            }
        }
    }

    public void barricades1X4(float distance,int lane1){

        int type = timeElapsed.TotalSeconds < 30.0f? 1 :0;

        for(int i = 0; i < 4;i++){
            staticObjects tempV = new staticObjects(lane1,roadSegmentList.Count-1,distance+10*i,type);
            if(type == 0){
                staticBaracadesList.Add(tempV);
            }else{
                staticVlcList.Add(tempV);
            }
        }
    }

    /// <summary>
    /// Places `times` single rows gap apart, alternating lane2 on even rows and lane1 on odd ones,
    /// using barricades3X1's lane sets and the caller's type. With (30, 15, -1, 1, 4) the rows use
    /// 1, -1, 1, -1 at 30, 45, 60 and 75.
    /// </summary>
    public void barricadeLeftRightLeft(float distance, int gap,int lane1,int lane2,int times,int type){

        for(int i = 0; i < times; i++){
            int lane = 0;
            if(i%2 == 0){
                lane = lane2;
            }else{
                lane = lane1;
            }

            switch(lane){
            case -3:
                for(int j = 0;j < 3;j++){
                    staticObjects tempV = new staticObjects(-3+j*2,roadSegmentList.Count-1,distance,type);
                    if(type == 0){
                        staticBaracadesList.Add(tempV);
                    }else{
                        staticVlcList.Add(tempV);
                    }
                }
                break;
            case 3:
                for(int j = 0; j < 3; j++){
                    staticObjects tempV = new staticObjects(-1+j*2,roadSegmentList.Count-1,distance,type);
                    if(type == 0){
                        staticBaracadesList.Add(tempV);
                    }else{
                        staticVlcList.Add(tempV);
                    }
                }
                break;
            case 1:
                for(int j = 0; j < 3; j++){
                    staticObjects tempV = new staticObjects(j == 0?3:-3+(j-1)*2,roadSegmentList.Count-1,distance,type);
                    if(type == 0){
                        staticBaracadesList.Add(tempV);
                    }else{
                        staticVlcList.Add(tempV);
                    }
                }
                break;
            case -1:

                for(int j = 0; j < 3; j++){
                    staticObjects tempV = new staticObjects(j == 0?-3:1+(j-1)*2,roadSegmentList.Count-1,distance,type);
                    if(type == 0){
                        staticBaracadesList.Add(tempV);
                    }else{
                        staticVlcList.Add(tempV);
                    }
                }
                break;
            }

            distance+=gap;
        }
    }

    public void showBombStatus(){

        // The background bar is placed and scaled from the 320×480 layout on every call.
        RenderingEngine.rdrEngine.barIndicator.transform.position = new Vector3(312*Screen.width/320, 225*Screen.height/480, 0.0f);

        RenderingEngine.rdrEngine.barIndicator.transform.localScale = new Vector3(RenderingEngine.parentScaleX*0.2f*Screen.width/320, RenderingEngine.parentScaleY*2.5f*Screen.height/480, 1.0f);
        // Remaining budget in coins, clamped to 0 to 400. It becomes height1 = r × 225/400 (0 to
        // 225) and height = r × 0.28 (0 to 112). So height below 5 means fewer than about 18 coins
        // left, below 14 fewer than 50, and below 29 fewer than about 104.
        float height = ((coinsCollected + Common.carlist[carIndex].initalCoins)*Common.carlist[carIndex].coinDistanceValue + powerTotalDistanceCovered - distanceCovered)/Common.carlist[carIndex].coinDistanceValue;
        if(height > 400){
            height = 400;
        }else if(height < 0){
            height = 0;
        }
        height = height*225/400;
        float height1 = height;
        height = height*112/225;
        bool toBlink = true;

        // The lower the budget, the faster the bar blinks: it is hidden every other frame below 5,
        // every sixth below 14 and every ninth below 29. Paused or ended games never blink.
        if(!gamePaused && !gameOver){
            if(height < 5){
                if(bombStatusCounter%2 == 0){
                    toBlink = false;
                }
            }else if(height < 14){
                if(bombStatusCounter%6 == 0){
                    toBlink = false;
                }
            }else if(height < 29){
                if(bombStatusCounter%9 == 0){
                    toBlink = false;
                }
            }
        }
        if(toBlink){
            // The visible bar grows upward from y ≈ 182 in layout units. With height1 112.5 (200
            // coins left) its centre sits at 182.03 + 27.47 ≈ 209.5.
            float temp = 182.03125f + height1*125/512;
            RenderingEngine.rdrEngine.barIndicatorValue.transform.position = new Vector3(312*Screen.width/320, temp*Screen.height/480f, 0.0f);

            RenderingEngine.rdrEngine.barIndicatorValue.transform.localScale = new Vector3(RenderingEngine.parentScaleX*0.2f*Screen.width/320, RenderingEngine.parentScaleY*(height1 * 250/512)*Screen.height/48000f, 1.0f);
        }else{
            RenderingEngine.rdrEngine.barIndicatorValue.transform.position = new Vector3(312*Screen.width/320, 0*Screen.height/480, 0.0f);

            RenderingEngine.rdrEngine.barIndicatorValue.transform.localScale = new Vector3(RenderingEngine.parentScaleX*0.2f*Screen.width/320, RenderingEngine.parentScaleY*0*Screen.height/48000f, 1.0f);
        }

        // %2 and %4 both zero is the same as %4, so the tick plays every fourth running frame
        // while height is below 5.
        if(!gamePaused && !gameOver && height < 5){
            if(bombStatusCounter%2 == 0 && bombStatusCounter%4 == 0){
                AudioManager.instance.tick.Play();
            }
        }

        if(!gameOver && !gamePaused)
            bombStatusCounter++;
    }

    public void showStarStatus(){
        // Flag count text, padded to two digits ("07") and rebuilt only when Common.flagsTaken
        // changes.
        if(flagsTakenLast != Common.flagsTaken[locationIndex]){
            flagsTakenLast = Common.flagsTaken[locationIndex];
            if(flagsTakenLast > 9){
                RenderingEngine.rdrEngine.starValue.text = flagsTakenLast.ToString();
            }else{
                RenderingEngine.rdrEngine.starValue.text = "0" + flagsTakenLast.ToString();
            }
        }
    }

    public void sortCars(){
    }

    /// <summary>
    /// Returns Game.gamesPlayed; the constructor uses it to decide whether to show the help page.
    /// </summary>
    public static int getTotalGamesPlayed(){
        return Game.gamesPlayed;
    }

    /// <summary>
    /// Arguments are (u,v) for corners 0 to 3 in the order globalGLDraw emits them, and they land
    /// in the shared texCoords array.
    /// </summary>
    public static void setTexCoords(float a1,float a2,float b1,float b2,float c1,float c2,float d1,float d2){
        GameController.texCoords[0] = a1;
        GameController.texCoords[1] = a2;
        GameController.texCoords[2] = b1;
        GameController.texCoords[3] = b2;
        GameController.texCoords[4] = c1;
        GameController.texCoords[5] = c2;
        GameController.texCoords[6] = d1;
        GameController.texCoords[7] = d2;
    }

    /// <summary>
    /// Overwrites the static uvsStaticFull entries element by element, so every reader of that
    /// array sees the new values.
    /// </summary>
    public static void setUVCoords(float a1,float a2,float b1,float b2,float c1,float c2,float d1,float d2){
        GameController.uvsStaticFull[0].x = a1;
        GameController.uvsStaticFull[0].y = a2;
        GameController.uvsStaticFull[1].x = b1;
        GameController.uvsStaticFull[1].y = b2;
        GameController.uvsStaticFull[2].x = c1;
        GameController.uvsStaticFull[2].y = c2;
        GameController.uvsStaticFull[3].x = d1;
        GameController.uvsStaticFull[3].y = d2;
    }

    /// <summary>
    /// Sets the four shared corner positions read by globalGLDraw and globalGLDrawTriangle.
    /// </summary>
    public static void setVerticess(float a1,float a2,float a3,float b1,float b2,float b3,float c1,float c2,float c3,float d1,float d2,float d3){
        GameController.vertices[0].x = a1;
        GameController.vertices[0].y = a2;
        GameController.vertices[0].z = a3;
        GameController.vertices[1].x = b1;
        GameController.vertices[1].y = b2;
        GameController.vertices[1].z = b3;
        GameController.vertices[2].x = c1;
        GameController.vertices[2].y = c2;
        GameController.vertices[2].z = c3;
        GameController.vertices[3].x = d1;
        GameController.vertices[3].y = d2;
        GameController.vertices[3].z = d3;
    }

    /// <summary>
    /// The first three arguments are r, g, b and the last is alpha, all written into the shared
    /// renderColorObject.
    /// </summary>
    public static void setColor(float a1,float a2,float a3,float b1){
        GameController.renderColorObject.r= a1;
        GameController.renderColorObject.g= a2;
        GameController.renderColorObject.b= a3;
        GameController.renderColorObject.a= b1;
    }

    public static void setTranslate(float a,float b,float c){
        GameController.translateVector.x = a;
        GameController.translateVector.y = b;
        GameController.translateVector.z = c;
    }

    /// <summary>
    /// Adds to whatever translation was set last, so callers should call setTranslate first.
    /// </summary>
    public static void addTranslate(float a,float b,float c){
        GameController.translateVector.x += a;
        GameController.translateVector.y += b;
        GameController.translateVector.z += c;
    }

    /// <summary>
    /// Multiplies the current scale, so results build up across calls unless setScale resets it
    /// first.
    /// </summary>
    public static void multiplyScale(float a,float b,float c){
        GameController.scaleVector.x = GameController.scaleVector.x*a;
        GameController.scaleVector.y = GameController.scaleVector.y*b;
        GameController.scaleVector.z = GameController.scaleVector.z*c;
    }

    public static void setScale(float a,float b,float c){
        GameController.scaleVector.x = a;
        GameController.scaleVector.y = b;
        GameController.scaleVector.z = c;
    }

    /// <summary>
    /// Emits the four shared corners with their UVs in order 0 to 3. Unity's GL requires these
    /// calls to sit inside a GL.Begin/GL.End pair made by the caller.
    /// </summary>
    public static void globalGLDraw(){
        GL.TexCoord2(GameController.texCoords[0],GameController.texCoords[1]);
        GL.Vertex3(GameController.vertices[0].x,GameController.vertices[0].y,GameController.vertices[0].z);

        GL.TexCoord2(GameController.texCoords[2],GameController.texCoords[3]);
        GL.Vertex3(GameController.vertices[1].x,GameController.vertices[1].y,GameController.vertices[1].z);

        GL.TexCoord2(GameController.texCoords[4],GameController.texCoords[5]);
        GL.Vertex3(GameController.vertices[2].x,GameController.vertices[2].y,GameController.vertices[2].z);

        GL.TexCoord2(GameController.texCoords[6],GameController.texCoords[7]);
        GL.Vertex3(GameController.vertices[3].x,GameController.vertices[3].y,GameController.vertices[3].z);
    }

    /// <summary>
    /// Emits only corners 0 to 2 with their UVs.
    /// </summary>
    public static void globalGLDrawTriangle(){
        GL.TexCoord2(GameController.texCoords[0],GameController.texCoords[1]);
        GL.Vertex3(GameController.vertices[0].x,GameController.vertices[0].y,GameController.vertices[0].z);

        GL.TexCoord2(GameController.texCoords[2],GameController.texCoords[3]);
        GL.Vertex3(GameController.vertices[1].x,GameController.vertices[1].y,GameController.vertices[1].z);

        GL.TexCoord2(GameController.texCoords[4],GameController.texCoords[5]);
        GL.Vertex3(GameController.vertices[2].x,GameController.vertices[2].y,GameController.vertices[2].z);
    }

    /// <summary>
    /// Returns the index of the first of the ten buffered effects whose destroyed flag is false, or
    /// -1 when all ten are destroyed.
    /// </summary>
    public int effectListIndexFree(){
        for(int i = 0; i < 10;i++){
            if(!effectsBufferList[i].destroyed){
                return i;
            }
        }
        return -1;
    }
}
