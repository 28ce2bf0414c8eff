/*
 * Holds a vehicle's public state (centre, size, velocities, angle, quad vertices, colour, lane,
 * road and contact data) and exposes empty virtual hooks for rendering, position updates, contact
 * start and end, and body removal that a derived type can override.
 */
using UnityEngine;

public class Car
{

    public float[] m_centre = new float[3];
    public float[] m_dimensions = new float[2];
    public float[] linearVel = new float[2];
    public float angularVel;
    public float angle;
    public float[] squareVertices = new float[8];
    public float red;
    public float blue;
    public float green;
    public float alpha;
    public int box2dTag;
    public bool	destroyed;
    public int lane;
    public int changingLaneDirection;
    public bool Inlane;
    public float	distanceOfCar;
    public int roadIndex;
    /// <summary>
    /// Starts as four zeros, one per colour channel.
    /// </summary>
    public float[] RGBA = new float[4] { 0, 0, 0, 0 };
    public float m_radius;
    public float[] coordinatesBeforeGameOver = new float[2];



    public virtual void Render()
    {
    }
    public virtual void AdjustPositions()
    {
    }
    public virtual void startContact()
    {
    }
    public virtual void endContact()
    {
    }
    public virtual void destroyBody()
    {
    }
    ~Car()
    {
    }

}
