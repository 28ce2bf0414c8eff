/*
 * Drives each frame from a camera script: Start fixes the frame rate and creates the game
 * controller, and OnPostRender, which Unity calls after the camera has rendered, switches the UI
 * panels to match Game.currentScreen, then lets either the home screen or the game draw itself.
 * Panels are activated and their buttons placed only on the frame a panel turns on, using
 * positions laid out on a 320 by 480 reference screen (480 by 320 for pause) and scaled to the
 * real screen size. OnPostRender reads RenderingEngine.rdrEngine and GameController.gameInstance,
 * so both must exist before the first rendered frame.
 */
using UnityEngine;

public class CustomGLRender : MonoBehaviour {
	public Material lineMaterial;
	Vector3 startVertex;
	Vector3 mousePos;
	public Texture heroCar;
	
	// Use this for initialization
	void Start () {
		// vSync is turned off so that targetFrameRate takes effect; the controller is created
		// here, before any OnPostRender call uses it.
		QualitySettings.vSyncCount = 0;
		Application.targetFrameRate = 60;
		GameController.CreateGameControllerInstance();
	}
	
	void CreateLineMaterial()
	{
		// Built only once; a material already assigned is left untouched. HideAndDontSave keeps
		// the generated material out of the hierarchy and out of saved scenes.
		if (!lineMaterial)
		{
			// Unity has a built-in shader that is useful for drawing
			// simple colored things.
			var shader = Shader.Find("Hidden/Internal-Colored");
			lineMaterial = new Material (shader);
			lineMaterial.hideFlags = HideFlags.HideAndDontSave;
			// Turn on alpha blending
			lineMaterial.SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.SrcAlpha);
			lineMaterial.SetInt("_DstBlend", (int)UnityEngine.Rendering.BlendMode.OneMinusSrcAlpha);
			// Turn backface culling off
			lineMaterial.SetInt("_Cull", (int)UnityEngine.Rendering.CullMode.Off);
			// Turn off depth writes
			lineMaterial.SetInt("_ZWrite", 0);
			lineMaterial.SetTexture("_MainTex", heroCar);
		}
	}
	
	void OnPostRender()
	{
		// Inverse of the root's scale; multiplying button scales by it cancels the root scaling,
		// so a root scale of 0.5 gives a factor of 2.
		RenderingEngine.parentScaleX = (1/RenderingEngine.rdrEngine.carTabButton.transform.root.transform.localScale.x);
		RenderingEngine.parentScaleY = (1/RenderingEngine.rdrEngine.carTabButton.transform.root.transform.localScale.y);
		GameScreens cCurrentScreen = Game.currentScreen;
		switch (cCurrentScreen) {
		case GameScreens.Menu:
			// Layout runs only on the frame the menu panel is switched on. On a 1080 by 1920
			// screen the start button lands at x 160*1080/320 = 540 and y 70*1920/480 = 280.
			if(!RenderingEngine.rdrEngine.menuScreen.activeSelf)
			{
				RenderingEngine.rdrEngine.menuScreen.SetActive(true);
				RenderingEngine.rdrEngine.homeScreenStartButton.transform.position = new Vector3(160*UnityEngine.Screen.width/320f, 70f*UnityEngine.Screen.height/480f, 0);
				RenderingEngine.rdrEngine.homeScreenStartButton.transform.localScale = new Vector3(RenderingEngine.parentScaleX*0.9f*UnityEngine.Screen.width/320,RenderingEngine.parentScaleY*0.4f*UnityEngine.Screen.height/480,1);
				
				RenderingEngine.rdrEngine.rateButton.transform.position = new Vector3(74*UnityEngine.Screen.width/320f, 70*UnityEngine.Screen.height/480, 0);
				RenderingEngine.rdrEngine.rateButton.transform.localScale = new Vector3(RenderingEngine.parentScaleX*0.6f*UnityEngine.Screen.width/320,RenderingEngine.parentScaleY*0.3f*UnityEngine.Screen.height/480,1);
				RenderingEngine.rdrEngine.facebookButton.transform.position = new Vector3(30*UnityEngine.Screen.width/320f, 70*UnityEngine.Screen.height/480, 0);
				RenderingEngine.rdrEngine.facebookButton.transform.localScale = new Vector3(RenderingEngine.parentScaleX*0.6f*UnityEngine.Screen.width/320,RenderingEngine.parentScaleY*0.3f*UnityEngine.Screen.height/480,1);
				
				RenderingEngine.rdrEngine.homeScreenSettingSoundButtonOff.transform.position = new Vector3(250*UnityEngine.Screen.width/320f, 70*UnityEngine.Screen.height/480, 0);
				RenderingEngine.rdrEngine.homeScreenSettingSoundButtonOff.transform.localScale = new Vector3(RenderingEngine.parentScaleX*0.6f*UnityEngine.Screen.width/320,RenderingEngine.parentScaleY*0.3f*UnityEngine.Screen.height/480,1);
				// The sound button and the off-state button share one spot at reference x 250.
				RenderingEngine.rdrEngine.soundButton.transform.position = new Vector3(250*UnityEngine.Screen.width/320f, 70*UnityEngine.Screen.height/480, 0);
				RenderingEngine.rdrEngine.soundButton.transform.localScale = new Vector3(RenderingEngine.parentScaleX*0.6f*UnityEngine.Screen.width/320,RenderingEngine.parentScaleY*0.3f*UnityEngine.Screen.height/480,1);
				RenderingEngine.rdrEngine.helpButton.transform.position = new Vector3(290*UnityEngine.Screen.width/320f, 70*UnityEngine.Screen.height/480, 0);
				RenderingEngine.rdrEngine.helpButton.transform.localScale = new Vector3(RenderingEngine.parentScaleX*0.6f*UnityEngine.Screen.width/320,RenderingEngine.parentScaleY*0.3f*UnityEngine.Screen.height/480,1);
				
				
				RenderingEngine.rdrEngine.carTabButton.transform.position = new Vector3(40.0f*UnityEngine.Screen.width/320, 380.5f*UnityEngine.Screen.height/480, 0);
				RenderingEngine.rdrEngine.carTabButton.transform.localScale = new Vector3(RenderingEngine.parentScaleX*0.8f*UnityEngine.Screen.width/320,RenderingEngine.parentScaleY*0.25f*UnityEngine.Screen.height/480,1);
				
				// One of the two sound-state objects stays active: the On object when musicMuted
				// is 1, the Off object for any other value.
				if (Game.musicMuted == 1) 
				{
					RenderingEngine.rdrEngine.homeScreenSettingSoundButtonOn.gameObject.SetActive(true);
					RenderingEngine.rdrEngine.homeScreenSettingSoundButtonOff.gameObject.SetActive(false);
					
				}
				else
				{
					RenderingEngine.rdrEngine.homeScreenSettingSoundButtonOff.gameObject.SetActive(true);
					RenderingEngine.rdrEngine.homeScreenSettingSoundButtonOn.gameObject.SetActive(false);
				}
				
				RenderingEngine.rdrEngine.mapTabButton.transform.position = new Vector3(120.0f*UnityEngine.Screen.width/320, 380.5f*UnityEngine.Screen.height/480, 0);
				RenderingEngine.rdrEngine.mapTabButton.transform.localScale = new Vector3(RenderingEngine.parentScaleX*0.8f*UnityEngine.Screen.width/320,RenderingEngine.parentScaleY*0.25f*UnityEngine.Screen.height/480,1);
				RenderingEngine.rdrEngine.storeTabButton.transform.position = new Vector3(200.0f*UnityEngine.Screen.width/320, 380.5f*UnityEngine.Screen.height/480, 0);
				RenderingEngine.rdrEngine.storeTabButton.transform.localScale = new Vector3(RenderingEngine.parentScaleX*0.8f*UnityEngine.Screen.width/320,RenderingEngine.parentScaleY*0.25f*UnityEngine.Screen.height/480,1);
				RenderingEngine.rdrEngine.rankTabButton.transform.position = new Vector3(280.0f*UnityEngine.Screen.width/320, 380.5f*UnityEngine.Screen.height/480, 0);
				RenderingEngine.rdrEngine.rankTabButton.transform.localScale = new Vector3(RenderingEngine.parentScaleX*0.8f*UnityEngine.Screen.width/320,RenderingEngine.parentScaleY*0.25f*UnityEngine.Screen.height/480,1);
			}
			
			// The other panels are hidden so only the menu panel shows.
			if(RenderingEngine.rdrEngine.playScreen.activeSelf)
			{
				RenderingEngine.rdrEngine.playScreen.SetActive(false);
			}
			if(RenderingEngine.rdrEngine.pauseScreen.activeSelf)
			{
				RenderingEngine.rdrEngine.pauseScreen.SetActive(false);
			}
			break;
			
		case GameScreens.Play:
			// Same pattern as the menu: hide the others, and position the frame only when the play
			// panel turns on.
			if(RenderingEngine.rdrEngine.menuScreen.activeSelf)
			{
				RenderingEngine.rdrEngine.menuScreen.SetActive(false);
			}
			if(!RenderingEngine.rdrEngine.playScreen.activeSelf)
			{
				RenderingEngine.rdrEngine.playScreen.SetActive(true);
				RenderingEngine.rdrEngine.playScreenFrame.transform.position = new Vector3(160.0f*UnityEngine.Screen.width/320, 720*UnityEngine.Screen.height/480, 0);
				RenderingEngine.rdrEngine.playScreenFrame.transform.localScale = new Vector3(RenderingEngine.parentScaleX*UnityEngine.Screen.width/320,RenderingEngine.parentScaleY*UnityEngine.Screen.height/480,1);
			}
			if(RenderingEngine.rdrEngine.pauseScreen.activeSelf)
			{
				RenderingEngine.rdrEngine.pauseScreen.SetActive(false);
			}
			break;
			
		case GameScreens.Pause:
			if(RenderingEngine.rdrEngine.menuScreen.activeSelf)
			{
				RenderingEngine.rdrEngine.menuScreen.SetActive(false);
			}
			if(RenderingEngine.rdrEngine.playScreen.activeSelf)
			{
				RenderingEngine.rdrEngine.playScreen.SetActive(false);
			}
			if(!RenderingEngine.rdrEngine.pauseScreen.activeSelf)
			{
				RenderingEngine.rdrEngine.pauseScreen.SetActive(true);
				// The pause layout uses a 480 by 320 reference instead, placing home, resume and
				// reset at x 120, 240 and 360, all at height 160.
				RenderingEngine.rdrEngine.pauseScreenHomeButton.transform.position = new Vector3(120*UnityEngine.Screen.width/480, 160*UnityEngine.Screen.height/320, 0);
				RenderingEngine.rdrEngine.pauseScreenHomeButton.transform.localScale = new Vector3(RenderingEngine.parentScaleX*0.8f*UnityEngine.Screen.width/480,RenderingEngine.parentScaleY*0.4f*UnityEngine.Screen.height/320,1);
				RenderingEngine.rdrEngine.pauseScreenResetButton.transform.position = new Vector3(360*UnityEngine.Screen.width/480, 160*UnityEngine.Screen.height/320, 0);
				RenderingEngine.rdrEngine.pauseScreenResetButton.transform.localScale = new Vector3(RenderingEngine.parentScaleX*0.8f*UnityEngine.Screen.width/480,RenderingEngine.parentScaleY*0.4f*UnityEngine.Screen.height/320,1);
				RenderingEngine.rdrEngine.pauseScreenResumeButton.transform.position = new Vector3(240*UnityEngine.Screen.width/480, 160*UnityEngine.Screen.height/320, 0);
				RenderingEngine.rdrEngine.pauseScreenResumeButton.transform.localScale = new Vector3(RenderingEngine.parentScaleX*0.8f*UnityEngine.Screen.width/480,RenderingEngine.parentScaleY*0.4f*UnityEngine.Screen.height/320,1);
			}
			
			break;
		}
		
		// Every text canvas is shrunk to zero scale on each frame, after the panel switch.
		for(int i=0;i<RenderingEngine.rdrEngine.textCanvas.Length;i++)
		{
			RenderingEngine.rdrEngine.textCanvas[i].transform.localScale = Vector3.zero;
		}
		
		// The home screen and the game render never run in the same frame; since this runs after
		// the camera has rendered, their GL output is drawn over the camera image.
		if(Game.isHomeScreenVisible)
		{
			HomeNativeScreen.Render();
		}
		else
		{
			GameController.gameInstance.Render();
		}
	}
	void Example()
	{
		startVertex = new Vector3(0,0,0);
	}

}
