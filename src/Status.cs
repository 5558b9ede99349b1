/// <summary>
/// The level being played and its scores, kept across scene loads.
/// </summary>
public class Status {
	
	public static int currentlevel = 1;
	public static int zombieCount;
	public static int levelScore;
	public static int totalScore;
	public static int pointsScore;
	public static int bonus;
	public static int headShotsScore;
}
