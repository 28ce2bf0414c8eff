/*
 * Draws the per-location sky colour, an optional drifting cloud quad, a distant horizon strip, a
 * scrolling ground plane and a tree line with two side walls, using immediate-mode GL through
 * shared GameController vertex, texture-coordinate, colour and transform state. The constructor
 * decides once, from the current location, whether clouds appear and picks their random bounds;
 * Render then moves them a little on each call. Each draw fills the shared GameController buffers,
 * builds a transform that follows the hero's x and z centre and turns by the negative of
 * currentRotatedAngle about the y axis, and emits one triangle strip. groundRender ends by calling
 * forestRender, so one call draws both.
 */
using UnityEngine;

public class BackGround
{
    private bool showClouds = true;
    /// <summary>
    /// Cloud offsets change by 0.15 per Render call; the matching direction values are 0 (still), 1
    /// (plus) or 2 (minus).
    /// </summary>
    private float cloudPosX;
    private int cloudXDirection;
    private float cloudPosY;
    private int cloudYDirection;


    /// <summary>
    /// Cloud quad bounds fixed in the constructor; Render adds the drift offsets to them on each
    /// call.
    /// </summary>
    private int initialBottom;
    private int initialTop;
    private int initialLeft;
    private int initialRight;



    public BackGround()
    {
        // One instance in five shows clouds, since Next(5) returns 0 to 4. Forest example with
        // draws 40, 20, 10, 50 in that order: bottom -150-40 = -190, top -190+250+20 = 80, left
        // -400-10 = -410, right -410+700+50 = 340.
        if (Common.rand.Next(5) == 0)
        {
            showClouds = true;
            cloudPosX = 0;
            cloudXDirection = 0;
            cloudPosY = 0;
            cloudYDirection = 0;
            // Each location has its own ranges; in the forest the bottom lies in -249..-150 and
            // the height in 250..349.
            if (GameController.locationIndex == Common.LOCATION_INDEX_FOREST)
            {
                initialBottom = -150 + (-1 * (Common.rand.Next(100)));
                initialTop = initialBottom + 250 + (Common.rand.Next(100));
                initialLeft = -400 + (-1 * (Common.rand.Next(100)));
                initialRight = initialLeft + 700 + (Common.rand.Next(100));
            }
            else if (GameController.locationIndex == Common.LOCATION_INDEX_DESERT)
            {
                initialBottom = -50 + (-1 * (Common.rand.Next(50)));
                initialTop = initialBottom + 300 + (Common.rand.Next(50));
                initialLeft = -300 + (-1 * (Common.rand.Next(100)));
                initialRight = initialLeft + 500 + (Common.rand.Next(100));
            }
            else if (GameController.locationIndex == Common.LOCATION_INDEX_SNOW)
            {
                initialBottom = -100 + (-1 * (Common.rand.Next(100)));
                initialTop = initialBottom + 350 + (Common.rand.Next(50));
                initialLeft = -300 + (-1 * (Common.rand.Next(100)));
                initialRight = initialLeft + 600 + (Common.rand.Next(50));
            }
        }
        else
        {
            showClouds = false;
        }
    }

    public void Render()
    {
        // The sky alpha is scaled by globalAlpha, as is the colour of every quad drawn below, so
        // they fade together.
        if (GameController.locationIndex == Common.LOCATION_INDEX_FOREST)
        {
            Camera.main.backgroundColor = new Color(0.2f, 0.6f, 0.8f, 1.0f * GameController.gameInstance.globalAlpha);
        }
        else if (GameController.locationIndex == Common.LOCATION_INDEX_DESERT)
        {
            Camera.main.backgroundColor = new Color(0.2509804f, 0.45882353f, 0.92941177f, 1.0f * GameController.gameInstance.globalAlpha);
        }
        else if (GameController.locationIndex == Common.LOCATION_INDEX_SNOW)
        {
            Camera.main.backgroundColor = new Color(0.64705884f, 0.7176471f, 0.87058824f, 1.0f * GameController.gameInstance.globalAlpha);
        }

        //show clouds
        if (showClouds)
        {
            #region RENDERING_STUFF



            RenderingEngine.rdrEngine.setMaterialPass(26);

            float top = 0;
            float bottom = 0;
            // Desert clouds read atlas rows 245 to 512 and other locations rows 0 to 245; dividing
            // by 512 turns the pixel rows into 0..1 texture coordinates.
            if (GameController.locationIndex == Common.LOCATION_INDEX_DESERT)
            {
                top = 245;
                bottom = 512;
            }
            else
            {
                top = 0;
                bottom = 245;
            }
            GameController.setTexCoords(top / 512, 0, bottom / 512, 0, top / 512, 1, bottom / 512, 1);

            // The cast truncates, so a new direction is drawn on every call while the offset is
            // within one unit of a multiple of 60, including the start at 0. A still direction
            // leaves the offset there, so it rerolls each call until movement is drawn; moving at
            // 0.15 per call leaves the (-1, 1) band after 7 calls.
            if (((int)cloudPosX % 60) == 0)
            {
                cloudXDirection = Common.rand.Next(3);
            }

            if (((int)cloudPosY % 60) == 0)
            {
                cloudYDirection = Common.rand.Next(3);
            }



            switch (cloudXDirection)
            {
                case 0:
                    break;
                case 1:
                    cloudPosX += 0.15f;
                    break;
                case 2:
                    cloudPosX -= 0.15f;
                    break;


            }

            switch (cloudYDirection)
            {
                case 0:
                    break;
                case 1:
                    cloudPosY += 0.15f;
                    break;
                case 2:
                    cloudPosY -= 0.15f;
                    break;


            }

            // The quad sits at depth -850 with its bounds moved by the drift offsets; vertices run
            // left-bottom, right-bottom, left-top, right-top to suit the triangle strip.
            GameController.setVerticess(initialLeft + cloudPosX, initialBottom + cloudPosY, -850, initialRight + cloudPosX, initialBottom + cloudPosY, -850, initialLeft + cloudPosX, initialTop + cloudPosY, -850, initialRight + cloudPosX, initialTop + cloudPosY, -850);
            GameController.setColor(1, 1, 1, 1 * GameController.gameInstance.globalAlpha);
            // Translating to the hero's x and z centre keeps the backdrop around the hero, and the
            // y rotation turns it with the view.
            GameController.setTranslate(GameController.gameInstance.m_hero.m_centre[0], 0, GameController.gameInstance.m_hero.m_centre[2]);
            GameController.rotation.eulerAngles = new Vector3(0, -GameController.gameInstance.currentRotatedAngle, 0);
            GameController.setScale(1, 1, 1);
            Matrix4x4 TRS = Matrix4x4.TRS(GameController.translateVector, GameController.rotation, GameController.scaleVector);
            GL.MultMatrix(TRS);

            GL.Begin(GL.TRIANGLE_STRIP);

            GL.Color(GameController.renderColorObject);
            GameController.globalGLDraw();

            GL.End();

            #endregion
        }

        // Horizon strip: each location picks its own atlas row band and a base horizontal texture
        // span.
        RenderingEngine.rdrEngine.setMaterialPass(0);
        float top1 = 0;
        float bottom1 = 0;
        float rowNo = 0;
        if (GameController.locationIndex == Common.LOCATION_INDEX_FOREST)
        {
            bottom1 = 447;
            top1 = 507;
            rowNo = 2;

        }
        else if (GameController.locationIndex == Common.LOCATION_INDEX_DESERT)
        {
            bottom1 = 292;
            top1 = 365;
            rowNo = 1;

        }
        else if (GameController.locationIndex == Common.LOCATION_INDEX_SNOW)
        {
            bottom1 = 144;
            top1 = 200;
            rowNo = 3;

        }
        // A hundredth of the rotated angle is added to the horizontal span, so the strip's texture
        // moves as the view turns; forest at angle 50 gives 2 + 0.5 = 2.5.
        rowNo = rowNo + (GameController.gameInstance.currentRotatedAngle / 100);
        GameController.setTexCoords(0 / 512, bottom1 / 512, rowNo, bottom1 / 512, 0 / 512, top1 / 512, rowNo, top1 / 512);

        float yShift = 0;
        // Only the desert strip is taller, its top edge raised from 50 to 200.
        if (GameController.locationIndex == Common.LOCATION_INDEX_FOREST)
        {
            yShift = 0f;
        }
        else if (GameController.locationIndex == Common.LOCATION_INDEX_DESERT)
        {
            yShift = 150f;
        }
        else if (GameController.locationIndex == Common.LOCATION_INDEX_SNOW)
        {
            yShift = 0f;
        }

        GameController.setVerticess(-500, -10, -850, 500, -10, -850, -500, 50 + yShift, -850, 500, 50 + yShift, -850);
        GameController.setColor(1, 1, 1, 1 * GameController.gameInstance.globalAlpha);
        GameController.setTranslate(GameController.gameInstance.m_hero.m_centre[0], 0, GameController.gameInstance.m_hero.m_centre[2]);
        GameController.rotation.eulerAngles = new Vector3(0, -GameController.gameInstance.currentRotatedAngle, 0);
        GameController.setScale(1, 1, 1);
        Matrix4x4 TRS1 = Matrix4x4.TRS(GameController.translateVector, GameController.rotation, GameController.scaleVector);
        GL.MultMatrix(TRS1);
        GL.Begin(GL.TRIANGLE_STRIP);
        GL.Color(GameController.renderColorObject);
        GameController.globalGLDraw();
        GL.End();
    }

    /// <summary>
    /// Each location selects its own ground material pass; any other location keeps whichever pass
    /// was set last.
    /// </summary>
    public void groundRender()
    {
        if (GameController.locationIndex == Common.LOCATION_INDEX_FOREST)
        {
            RenderingEngine.rdrEngine.setMaterialPass(1);
        }
        else if (GameController.locationIndex == Common.LOCATION_INDEX_DESERT)
        {
            RenderingEngine.rdrEngine.setMaterialPass(17);
        }
        else if (GameController.locationIndex == Common.LOCATION_INDEX_SNOW)
        {
            RenderingEngine.rdrEngine.setMaterialPass(19);
        }

        float m_windowWidth = GameController.gameInstance.m_windowWidth;
        float m_windowHeight = GameController.gameInstance.m_windowHeight;
        // A 2000 by 2000 horizontal quad at y -5, centred on the hero by the transform below.
        GameController.setVerticess(-1000, -5, 1000, 1000, -5, 1000, -1000, -5, -1000, 1000, -5, -1000);

        float left = 0;
        // The texture spans 200 units each way and its start advances by a tenth of
        // distanceCovered, so the ground moves as distance grows; distance 500 starts the span at
        // 50.
        float up = GameController.gameInstance.distanceCovered / 10;
        GameController.setTexCoords(left, up, left + 200, up, left, up + 200, left + 200, up + 200);
        GameController.setColor(1, 1, 1, 1 * GameController.gameInstance.globalAlpha);
        GameController.setTranslate(GameController.gameInstance.m_hero.m_centre[0], 0, GameController.gameInstance.m_hero.m_centre[2]);
        GameController.rotation.eulerAngles = new Vector3(0, -GameController.gameInstance.currentRotatedAngle, 0);
        GameController.setScale(1, 1, 1);
        Matrix4x4 TRS = Matrix4x4.TRS(GameController.translateVector, GameController.rotation, GameController.scaleVector);
        GL.MultMatrix(TRS);

        GL.Begin(GL.TRIANGLE_STRIP);

        GL.Color(GameController.renderColorObject);
        GameController.globalGLDraw();
        GL.End();
        // Called last so the tree line and side walls are drawn after the ground.
        forestRender();
    }

    /// <summary>
    /// Draws a tree-line strip at depth -800, then two vertical walls in the x = -100 and x = 100
    /// planes reaching from depth -300 to -800.
    /// </summary>
    public void forestRender()
    {
        RenderingEngine.rdrEngine.setMaterialPass(0);
        float m_windowWidth = GameController.gameInstance.m_windowWidth;
        float m_windowHeight = GameController.gameInstance.m_windowHeight;
        GameController.setColor(1, 1, 1, 1 * GameController.gameInstance.globalAlpha);
        GameController.setTranslate(GameController.gameInstance.m_hero.m_centre[0], 0, GameController.gameInstance.m_hero.m_centre[2]);
        GameController.rotation.eulerAngles = new Vector3(0, -GameController.gameInstance.currentRotatedAngle, 0);
        GameController.setScale(1, 1, 1);
        Matrix4x4 TRS = Matrix4x4.TRS(GameController.translateVector, GameController.rotation, GameController.scaleVector);
        // The base transform is captured before translateVector is overwritten with an x offset of
        // twice the rotated angle; multiplying it on slides the tree line sideways as the view
        // turns, so angle 10 shifts it 20 units.
        GameController.setTranslate(GameController.gameInstance.currentRotatedAngle * 2, 0, 0);
        TRS *= Matrix4x4.TRS(GameController.translateVector, Quaternion.identity, GameController.scaleVector);
        GL.MultMatrix(TRS);
        float top = 0;
        float bottom = 0;
        float y_ShiftTop = 0;
        float rowNo = 0;
        if (GameController.locationIndex == Common.LOCATION_INDEX_FOREST)
        {
            top = 368;
            bottom = 440;
            rowNo = 5;

        }
        else if (GameController.locationIndex == Common.LOCATION_INDEX_DESERT)
        {
            top = 212;
            bottom = 275;
            // In the desert the strip's lower edge drops by 15 (to y -25) and the texture band
            // uses rows 212 to 275.
            y_ShiftTop = -15;
            rowNo = 4;

        }
        else if (GameController.locationIndex == Common.LOCATION_INDEX_SNOW)
        {
            top = 92;
            bottom = 135;
            rowNo = 3;

        }
        GameController.setTexCoords(0 / 512, top / 512, rowNo, top / 512, 0 / 512, bottom / 512, rowNo, bottom / 512);
        GameController.setVerticess(-500, -10 + y_ShiftTop, -800, 500, -10 + y_ShiftTop, -800, -500, 20, -800, 500, 20, -800);

        GL.Begin(GL.TRIANGLE_STRIP);
        GL.Color(GameController.renderColorObject);
        GameController.globalGLDraw();
        GL.End();

        // In the desert, entries 2 and 6 of the shared texCoords array are set to 1 before the
        // walls reuse it; other locations keep the coordinates from the strip above.
        if (GameController.locationIndex == Common.LOCATION_INDEX_DESERT)
        {
            GameController.texCoords[2] = 1;
            GameController.texCoords[6] = 1;
        }
        // Left wall: no new texture coordinates are set, so it draws with those still held in
        // GameController.
        GameController.setVerticess(-100, -2+y_ShiftTop, -300, -100, -2+y_ShiftTop, -800, -100, 12, -300, -100, 12, -800);


        GameController.setColor(1, 1, 1, 1 * GameController.gameInstance.globalAlpha);
        GameController.setTranslate(GameController.gameInstance.m_hero.m_centre[0], 0, GameController.gameInstance.m_hero.m_centre[2]);
        GameController.rotation.eulerAngles = new Vector3(0, -GameController.gameInstance.currentRotatedAngle, 0);
        GameController.setScale(1, 1, 1);
        // Rebuilt without the sideways offset, so the walls follow only the hero position and the
        // view rotation.
        TRS = Matrix4x4.TRS(GameController.translateVector, GameController.rotation, GameController.scaleVector);
        GL.MultMatrix(TRS);
        GL.Begin(GL.TRIANGLE_STRIP);
        GL.Color(GameController.renderColorObject);
        GameController.globalGLDraw();
        GL.End();

        // The right wall reuses the left wall's transform and texture coordinates.
        GameController.setVerticess(100, -2, -300, 100, -2, -800, 100, 12, -300, 100, 12, -800);
        GL.MultMatrix(TRS);
        GL.Begin(GL.TRIANGLE_STRIP);
        GL.Color(GameController.renderColorObject);
        GameController.globalGLDraw();
        GL.End();
    }

    public void rainRender()
    {
    }

}
