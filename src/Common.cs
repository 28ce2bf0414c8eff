/*
 * Holds game-wide static data and helpers: a per-car stats table, flag distances, counters of
 * flags taken, shared random sources and the degrees-to-radians conversion used by the placement
 * code. saneLaneRandom wraps the System.Random held in Common.rand2, so Common.rand.Next returns a
 * value below its argument. TOTAL_STARS adds the flag counters to the bought-star count kept by
 * Game.
 */
using UnityEngine;
using System;

public class saneLaneRandom
{
    public int Next(int value)
    {
        // Draws 0 to 999 and reduces it modulo value, so the result lies in 0 to value-1 for
        // values up to 1000. Larger values still never exceed 999, and zero throws
        // DivideByZeroException.
        int val = (Common.rand2.Next(1000))%value;
        return val;
    }
}
/// <summary>
/// One car's tuning values, set positionally in the constructor's parameter order, which is how
/// carlist builds its entries.
/// </summary>
public struct CarStats
{
    public float speed;
    public float acc;
    public float coinDistanceValue;
	public float vlcBreak;
    public float barracadeBreak;
    public float carCrashDamage;
    public float headStart;
    public float initalCoins;
    public float powerMultiplier;
    public float powerFrequency;
    public int missiles;
    public CarStats(float speed,float acc,float coinDistanceValue,float vlcBreak,float barracadeBreak,float carCrashDamage, float headStart,float initalCoins, float powerMultiplier,float powerFrequency,int missiles)
    {
        this.speed=speed;
        this.acc=acc;
        this.coinDistanceValue=coinDistanceValue;
		this.vlcBreak=vlcBreak;
		this.barracadeBreak=barracadeBreak;
        this.carCrashDamage = carCrashDamage;
        this.headStart = headStart;
        this.initalCoins = initalCoins;
        this.powerMultiplier = powerMultiplier;
        this.powerFrequency = powerFrequency;
        this.missiles = missiles;
    }
}
public struct AABB
{
    /// <summary>
    /// A default AABB leaves c and r null. Calling this constructor with any int allocates both as
    /// three-element arrays, one slot per axis.
    /// </summary>
    public AABB(int a)
    {
        c=new float[3];
        r=new float[3];
    }
    //centres and radius
    public float[] c;
    public float[] r;
}
public class Common
{
    public static Common common=new Common();
    public static int NUM_TEXTURES=35;
    public static int LOCATION_INDEX_FOREST = 0;
	public static int LOCATION_INDEX_DESERT = 1;
	public static int LOCATION_INDEX_SNOW = 2;
    public static float HALF_LENGHT_OF_ROAD_SEGMENT= 9.305f;
    public static int MAX_FLAGS_PER_MAP=20;
    /// <summary>
    /// Twelve entries, each in CarStats parameter order; the first, for example, has speed 1.5, acc
    /// 0.001 and missiles 2.
    /// </summary>
    public static CarStats [] carlist={  new CarStats(1.5f,0.001f,16 , 5, 15,40 ,0    ,15, 10  , 1,2)
                                        ,new CarStats(1.6f,0.0013f,18 , 6,  18,42,500 ,18, 11  , 2,3)
                                        ,new CarStats(1.65f,0.0016f,19 , 7, 20,44,600 ,20, 11  , 3,4)
                                        ,new CarStats(1.65f,0.0016f,19 , 5, 15,40,700 ,22, 12 , 4,5)
                                        ,new CarStats(1.6f,0.0013f,17 , 5,  15,40,800 ,24, 12  , 5,6)
                                        ,new CarStats(1.7f,0.0019f,20 , 5,  15,40,900 ,26, 13  , 6,7)
                                        ,new CarStats(1.75f,0.0021f,21 , 7, 20,44,1000 ,28, 13  , 7,8)
                                        ,new CarStats(1.75f,0.0024f,21 , 4, 13,37,1100 ,30, 14 , 8,9)
                                        ,new CarStats(1.8f,0.0027f,22 , 4,  11,30,1200 ,32, 14  , 9,10)
                                        ,new CarStats(1.8f,0.0027f,22 , 4,  10,28,1300 ,34, 15 , 10, 11)
                                        ,new CarStats(2f,0.0027f,24 , 4,  10,28,1400 , 50, 18,11, 15)
                                        ,new CarStats(1.8f,0.0027f,22 , 3,  10,25,1500,50, 18,12, 15)
                                    };
    public Vertex3D Vector3D;
    /// <summary>
    /// rand draws through rand2, so draws through either one advance the same random sequence.
    /// </summary>
    public static saneLaneRandom rand=new saneLaneRandom();
    public static System.Random rand2=new System.Random();
    /// <summary>
    /// Three counters, the same count as the rows of flagsDistances; TOTAL_STARS adds all three.
    /// </summary>
    public static int [] flagsTaken = new int[3];
    /// <summary>
    /// Three rows of 20 ascending values, matching MAX_FLAGS_PER_MAP.
    /// </summary>
    public static float [,] flagsDistances = new float[3,20]{{500, 1500, 2500, 3500, 4500, 5500, 6500, 7500, 8500, 9500, 10500, 12000, 14000, 16500, 19500, 23000, 27000, 31500, 36500, 45000}
                                                            ,{600, 1700, 3200, 4400, 5600, 6800, 8000, 9200, 10400, 11600, 12800, 14500, 16700, 19400, 22600, 26300, 30500, 36200, 40600, 50000}
                                                            ,{900, 2500, 3900, 5300, 6700, 8100, 9500, 10900, 12300, 13700, 15100, 17100, 19700, 22800, 25900, 29100, 33000, 39500, 44600, 52500}
                                                            };
    public Common()
    {
    }
    public static float DEGREES_TO_RADIANS(float __ANGLE__)
    {
        // Computed in double and cast to float, so 180 gives pi and 90 gives about 1.5708.
        return (float)((__ANGLE__/180.0f)*Math.PI);
    }
    public static int TOTAL_STARS()
    {
        int stars=flagsTaken[0]+flagsTaken[1]+flagsTaken[2]+Game.starsBought;
        return stars;
    }
}
