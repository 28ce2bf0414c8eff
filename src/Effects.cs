/*
 * Draws short-lived quads, turned to -currentRotatedAngle about y, for three kinds of effect
 * chosen by m_type: 5 is a multi-phase bomb blast, 6 is smoke, and any other value plays a short
 * frame sequence. The constructor, or initEffects on a pooled instance, sets position, size and
 * the countdown renderCtr. Each Render call that isn't skipped draws one quad through
 * GameController's shared vertex, texture, transform and colour state, and lowers renderCtr unless
 * the game is paused. The owner learns the effect is over through destroyed: at zero for non-blast
 * types, or below -40 for any type. The blast also lowers GameController's globalAlpha and lifts
 * the hero.
 */
using UnityEngine;
using System;

public class Effects : Car
{
    public static float [] texCoords={
                                                                0,
                                                                0,
                                                                0f,
                                                                0,
                                                                0f,
                                                                1,
                                                                0f,
                                                                1
                                                                };
    /// <summary>
    /// The same rectangle that the smoke branch of Render passes to setTexCoords.
    /// </summary>
    public static float [] texCoords1= {
                                        0.28125f,
                                        0.3125f,
                                        0.71875f,
                                        0.3125f,
                                        0.28125f,
                                        0.46875f,
                                        0.71875f,
                                        0.46875f
                                        };
    public int m_type=0;
    public float angularVelocity;
    public float speed;
    public int rotateangle;
    /// <summary>
    /// Countdown that drives each effect's frames: 49 for a blast, 1 for smoke and 5 otherwise.
    /// </summary>
    public int renderCtr=0;
    /// <summary>
    /// Grows during the later blast phases and is added to translateVector.z on each render, so the
    /// z push speeds up.
    /// </summary>
    float zTranslate;
    float m_height;
    float m_width;

    //constructor
    public Effects(int type, float []pos)
    {
        // Non-smoke types sit 3 units along the current heading (sin, -cos of currentRotatedAngle)
        // and 1 below pos. Type 5 instead keeps pos x and z and sits at y -5.5, and smoke built
        // here starts at the origin.
        m_type=type;
        if(type!=6)//smoke
        {
            m_centre[0]=pos[0]+(m_type==5?0:3*(float)Math.Sin(Common.DEGREES_TO_RADIANS(GameController.gameInstance.currentRotatedAngle)));
            m_centre[1]=(m_type!=5)?pos[1]-1:-5.5f;
            m_centre[2]=pos[2]-(m_type==5?0:3*(float)Math.Cos(Common.DEGREES_TO_RADIANS(GameController.gameInstance.currentRotatedAngle)));
        }
        else
        {
            m_centre[0]=0;
            m_centre[1]=0;
            m_centre[2]=0;
        }
        zTranslate=0;

        destroyed=false;
        if(m_type==5)//bomb blast
        {
            renderCtr=49;
            m_height=6;
            m_width=2;
        }
        else if(m_type==6)//smoke
        {
            renderCtr=1;
            // Next(5)/40f adds 0 to 0.1 to each size.
            m_height=1.5f+Common.rand.Next(5)/40f;
            m_width=1.1f+Common.rand.Next(5)/40f;
        }
        else//other
        {
            renderCtr=5;
            m_height=1.5f+Common.rand.Next(5)/40f;
            m_width=1.45f+Common.rand.Next(5)/40f;
        }
    }
    /// <summary>
    /// Unlike the constructor, this also places type 6 from pos, so pooled smoke lands 3 units
    /// along the heading from the given point and 1 below it. This is the path Coin.startContact
    /// uses.
    /// </summary>
    public void initEffects(int type, float []pos)
    {
        m_type=type;
        m_centre[0]=pos[0]+(m_type==5?0:3*(float)Math.Sin(Common.DEGREES_TO_RADIANS(GameController.gameInstance.currentRotatedAngle)));
        m_centre[1]=((m_type!=5)?pos[1]-1f:-5.5f);
        m_centre[2]=pos[2]-(m_type==5?0:3*(float)Math.Cos(Common.DEGREES_TO_RADIANS(GameController.gameInstance.currentRotatedAngle)));
        zTranslate=0;

        destroyed=false;
        if(m_type==5)//bomb blast
        {
            renderCtr=49;
            m_height=6;
            m_width=2;
        }
        else if(m_type==6)
        {
            renderCtr=1;
            m_height=1.5f+Common.rand.Next(5)/40f;
            m_width=1.1f+Common.rand.Next(5)/40f;
        }
        else
        {
            renderCtr=5;
            m_height=1.5f+Common.rand.Next(5)/40f;
            m_width=1.45f+Common.rand.Next(5)/40f;
        }
    }

    //deconstructor
    ~Effects()
    {
    }

    //functions

    public void Render()
    {

        // The base quad spans -m_width to m_width across and 0 to m_height up, and only the blast
        // replaces it.
        RenderingEngine.rdrEngine.setMaterialPass(14);
        GameController.setVerticess(-m_width,0,0,
                                    m_width,0,0,
                                    -m_width,m_height,0,
                                    m_width,m_height,0
                                    );
        if(m_type==5)//bomb blast
        {
            // The blast quad is twice as wide and reaches half its height below the centre and one
            // and a half heights above it.
            GameController.setVerticess(-m_width*2f,-m_height/2,0,
                                        m_width*2f,-m_height/2,0,
                                        -m_width*2f,m_height*1.5f,0,
                                        m_width*2f,m_height*1.5f,0
                                        );
            GameController.setTranslate(m_centre[0],m_centre[1],m_centre[2]);
            GameController.rotation.eulerAngles=new Vector3(0,-GameController.gameInstance.currentRotatedAngle,0);
            RenderingEngine.rdrEngine.setMaterialPass(15);
            float xcoordstart=0,xcoordend=0;
            // At 24 the blast snaps its x to the game's virtualPoint x. The counter enters phase 3
            // at 26 and then falls by one, so 24 comes two unpaused renders into that phase.
            if(renderCtr==24)
            {
                m_centre[0]=GameController.gameInstance.virtualPoint[0];
            }
            // The phase is renderCtr/7, truncated toward zero. Value 49 alone is phase 7 and 48 to
            // 42 are phase 6; phase 0 covers -6 to 6, and from -7 the default runs until the
            // counter passes -40.
            switch(renderCtr/7)
            {
                case 7:
                AudioManager.instance.explode.pitch=0.2f;
                AudioManager.instance.explode.volume=0.6f+Common.rand.Next(2)/5f;
                AudioManager.instance.explode.Play();
                GameController.setScale(1,1,1);
                xcoordstart=0;
                xcoordend=190;

                break;

                case 6:
                AudioManager.instance.explode.pitch=0.3f;
                AudioManager.instance.explode.volume=0.6f+Common.rand.Next(2)/5f;
                AudioManager.instance.explode.Play();

                // renderCtr%10/10f is an integer remainder over ten, so at 46 it is 0.6 and the
                // scale is 2.2.
                GameController.setScale(2.8f-renderCtr%10/10f,2.8f-renderCtr%10/10f,1);
                xcoordstart=0;
                // Phases 6, 5 and 4 decrement again here, so together with the decrement at the
                // end they run at double speed, and both are held while paused.
                if(!GameController.gamePaused)
                renderCtr--;
                xcoordend=190;
                break;

                case 5:
                AudioManager.instance.explode.pitch=0.4f;
                AudioManager.instance.explode.volume=0.6f+Common.rand.Next(2)/5f;
                AudioManager.instance.explode.Play();
                GameController.setScale(2-renderCtr%10/10f,2-renderCtr%10/10f,1);
                xcoordstart=190;
                xcoordend=380;
                if(!GameController.gamePaused)
                renderCtr--;
                // Phases 5 and 4 pull x toward 0 by 0.2 or 0.1 per render. At exactly 0 the else
                // branch moves x negative, so it settles within one step of zero.
                if(m_centre[0]<0)
                {
                    m_centre[0]+=0.2f;     
                }
                else
                {
                    m_centre[0]-=0.2f;
                }

                break;

                case 4:
                GameController.setScale(3.4f-renderCtr%10/10f,3.4f-renderCtr%10/10f,1);
                xcoordstart=190;
                xcoordend=380;
                if(!GameController.gamePaused)
                renderCtr--;
                if(m_centre[0]<0)
                {
                    m_centre[0]+=0.1f;     
                }
                else
                {
                    m_centre[0]-=0.1f;
                }


                break;

                case 3:
                // zTranslate keeps growing across renders, so three phase-3 renders push z by
                // 0.01, 0.02 and 0.03.
                zTranslate+=0.01f;
                GameController.translateVector.z+=zTranslate;
                GameController.setScale(4.5f-renderCtr%10/10f,4.2f-renderCtr%10/10f,1);
                AudioManager.instance.explode.pitch=0.5f;
                AudioManager.instance.explode.volume=0.5f+Common.rand.Next(2)/5f;
                AudioManager.instance.explode.Play();
                xcoordstart=380;
                xcoordend=570;

                break;
                case 2:
                zTranslate+=0.02f;
                GameController.translateVector.z+=zTranslate;
                GameController.setScale(4.6f-renderCtr%10/10f,4.2f-renderCtr%10/10f,1);
                AudioManager.instance.explode.pitch=0.5f;
                AudioManager.instance.explode.volume=0.5f+Common.rand.Next(2)/5f;
                AudioManager.instance.explode.Play();

                xcoordstart=380;
                xcoordend=570;

                break;
                case 1:
                zTranslate+=0.08f;
                GameController.translateVector.z+=zTranslate;
                GameController.setScale(4.3f-renderCtr%10/10f,4-renderCtr%10/10f,1);
                AudioManager.instance.explode.pitch=0.7f;
                AudioManager.instance.explode.volume=0.7f+Common.rand.Next(2)/5f;
                AudioManager.instance.explode.Play();
                xcoordstart=380;
                xcoordend=570;

                break;
                case 0:
                zTranslate+=0.05f;
                GameController.translateVector.z+=zTranslate;
                // Negative counters give negative remainders: at -3 the term is -0.3, so this
                // scale becomes 4.6 by 4.5.
                GameController.setScale(4.3f-renderCtr%10/10f,4.2f-renderCtr%10/10f,1);
                AudioManager.instance.explode.pitch=0.7f;
                AudioManager.instance.explode.volume=0.7f+Common.rand.Next(2)/5f;
                AudioManager.instance.explode.Play();
                xcoordstart=380;
                xcoordend=570;
                break;
                default:
                // This covers counters -7 to -40 and shows the fourth 190-pixel column at a fixed
                // scale.
                zTranslate+=0.05f;
                GameController.translateVector.z+=zTranslate;
                GameController.setScale(3.3f,2.5f,1);
                AudioManager.instance.explode.pitch=0.2f;
                AudioManager.instance.explode.volume=0.6f+Common.rand.Next(2)/5f;
                AudioManager.instance.explode.Play();
                xcoordstart=570;
                xcoordend=760;

                break;

            }

                // u is in 1024ths of the blast sheet, which has four 190-pixel columns; 64/64 is
                // integer division giving v 1.
                GameController.setTexCoords(xcoordstart/1024,0,xcoordend/1024,0,xcoordstart/1024,64/64,xcoordend/1024,64/64);
                // globalAlpha falls 0.09 per blast render and stops at 0.1. The setColor after
                // drawing and Coin.Render both read the lowered value.
                GameController.gameInstance.globalAlpha-=(float)0.09;
                if(GameController.gameInstance.globalAlpha<=0.1)
                {
                    GameController.gameInstance.globalAlpha=0.1f;
                }

                // The hero rises by the repulsion plus its current vertical velocity, and then the
                // velocity grows, so from velocity 0 it moves up 0.1, then 0.2, then 0.3. The
                // height is floored at -4.5.
                float repulsion=0.1f;
                GameController.gameInstance.m_hero.m_centre[1]+=repulsion+GameController.gameInstance.m_hero.velocity[1];
                GameController.gameInstance.m_hero.velocity[1]+=repulsion;
                if(GameController.gameInstance.m_hero.m_centre[1]<-4.5f)
                {
                    GameController.gameInstance.m_hero.m_centre[1]=-4.5f;
                }

        }
        else
            if(m_type==6)//smoke
            {
                GameController.setTranslate(m_centre[0],m_centre[1],m_centre[2]);
                GameController.setColor(1,1,1,0.65f);
                GameController.setTexCoords(0.28125f,0.3125f,0.71875f,0.3125f,0.28125f,0.46875f,0.71875f,0.46875f);
                GameController.rotation.eulerAngles=new Vector3(0,-GameController.gameInstance.currentRotatedAngle,0);
                // Scale grows as the counter falls. At renderCtr 1, where smoke starts, it is 0.9
                // + 3/12 = 1.15.
                GameController.setScale(0.9f+(4f-renderCtr)/12f,0.9f+(4f-renderCtr)/12f,1);

            }
            else//korn
            {
                // This returns before drawing and before the countdown, so the effect neither
                // animates nor ends while the condition holds. powerType 0 counts as even.
                if(GameController.gameInstance.powerType%2==0 || GameController.gameInstance.powerType%5==0||GameController.gameInstance.headStartOn)
                {
                    return;
                }

                GameController.setTranslate(m_centre[0],m_centre[1],m_centre[2]);

                float xcoordstart=0;
                float xcoordend=0;
                float ycoordstart=0;
                float ycoordend=0;
                // Counters 5 and 4 show rows 224 to 256, 3 shows 192 to 224, 2 shows 160 to 192,
                // and 1 and 0 show 128 to 160, all on a 256-high sheet.
                switch(renderCtr) {

                    case 0:
                    case 1:
                    xcoordstart=0;xcoordend=128;
                    ycoordstart=160;ycoordend=128;
                    break;
                    case 2:
                    xcoordstart=0;xcoordend=128;
                    ycoordstart=192;ycoordend=160;
                    break;

                    case 3:
                    xcoordstart=0;xcoordend=128;
                    ycoordstart=224;ycoordend=192;
                    break;

                    case 4:
                    case 5:
                    xcoordstart=0;xcoordend=128;
                    ycoordstart=256;ycoordend=224;
                    break;
                }


                // v is flipped, because the first vertex pair takes ycoordend; at renderCtr 3 the
                // row maps to v 0.875 at the first pair and 0.75 at the second.
                GameController.setTexCoords(xcoordstart/128,ycoordend/256,
                xcoordend/128,ycoordend/256,
                xcoordstart/128,ycoordstart/256,
                xcoordend/128,ycoordstart/256);

                GameController.rotation.eulerAngles=new Vector3(0,-GameController.gameInstance.currentRotatedAngle,0);
                GameController.setScale(1,1,1);
            }

        // Composes the translation, rotation and scale left in GameController's shared state, so
        // each branch above sets all three first. For the blast, the z push is already in
        // translateVector.
        Matrix4x4 t = Matrix4x4.TRS(GameController.translateVector, GameController.rotation, GameController.scaleVector);
        GL.MultMatrix(t);
        GL.Begin(GL.TRIANGLE_STRIP);
        GL.Color(GameController.renderColorObject);
        GameController.globalGLDraw();
        GL.End();
		// Colour returns to white at globalAlpha, so smoke's 0.65 alpha doesn't carry over to the
		// next draw.
		GameController.setColor(1,1,1,1*GameController.gameInstance.globalAlpha);
        if(!GameController.gamePaused)
		renderCtr--;
        // A blast passes zero and ends once the counter reaches -41. Other types end at zero, so
        // smoke lasts one unpaused render and the frame sequence lasts five.
        if(renderCtr==0&&m_type!=5)//bomb blast
        {
            destroyed=true;
        }
        else if(renderCtr<-40)
        {
            destroyed=true;
        }
    }

    public void startContact()
    {
    }
    public void endContact()
    {
    }
    public void destroyBody()
    {
    }
    public void AdjustPositions()
    {
    }

}
