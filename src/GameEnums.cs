/// <summary>
/// Key names used for the PlayerPrefs entries.
/// </summary>
public class GameEnums {
	
	public static string TotalUnlockedMissions = "TotalUnlockedMissions";
	public static string unlockdGuns = "unlockdGuns";
	public static string playerHealth = "playerHealth";
	public static string NoAdsDone = "NoAdsDone";
}
