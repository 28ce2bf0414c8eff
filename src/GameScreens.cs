/// <summary>
/// The screen the camera lays out each frame.
/// </summary>
public enum GameScreens {
	Menu,
	Play,
	Pause
}
