/// <summary>
/// A friend's distance, marked on the road with the friend's name once the road reaches it.
/// </summary>
public class FriendsCar {
	public float distance;
	public string name;
}
