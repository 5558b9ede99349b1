/*
 * Drives the game's screen scripts through Host and checks what they leave behind: the scene Host
 * loaded last, PlayerPrefs entries, Status fields, the GUI labels of the last frame and the lines
 * written to the console. Before each test, the constructor resets PlayerPrefs, the owned
 * products, the pending load, Status and the screen size, and sends console output into a buffer
 * for that test. That buffer lets the ad, billing and scene lines be searched afterwards. Open
 * loads a scene and runs it until it settles, Scenes reads and empties the scene lines, and
 * AssertLoadsTwoSecondsLater checks a delayed load frame by frame.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The scripts share static state (PlayerPrefs, Status, Loading.levelName): one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test a screen, through the scenes, taps and frames of the start (Host), then
/// the rules that the screens rest on.
/// </summary>
public class ScreenTests {

	StringWriter output = new StringWriter();

	/// <summary>
	/// xUnit makes a new instance for each test, so this runs before every one. Debug.Log writes to
	/// Console, so the stubs' lines land in output too.
	/// </summary>
	public ScreenTests() {
		PlayerPrefs.DeleteAll();
		GoogleIAB.owned.Clear();
		Application.requestedLevel = null;
		Status.currentlevel = 1;
		Status.zombieCount = Status.levelScore = Status.totalScore = Status.pointsScore = Status.bonus = Status.headShotsScore = 0;
		Screen.width = 1280;
		Screen.height = 720;
		Console.SetOut(output);
	}

	/// <summary>
	/// Host.Run keeps going while scenes keep loading, so after Open, Host.scene can be a scene
	/// that the opened one loaded rather than the one named.
	/// </summary>
	static void Open(string scene) {
		Host.Load(scene);
		Host.Run();
	}

	/// <summary>The scenes loaded since the output was last cleared.</summary>
	string Scenes() {
		// Each "scene NAME" line that Host.Load printed gives one name, in load order. Clearing
		// the buffer means the next call sees only later loads, so a tap that goes through Loading
		// to level2 gives "Loading level2".
		string scenes = string.Join(" ", output.ToString().Split('\n').Where(l => l.StartsWith("scene ")).Select(l => l.Substring(6).Trim()));
		output.GetStringBuilder().Clear();
		return scenes;
	}

	static string[] Labels() {
		return GUI.labels.Select(l => l.text).ToArray();
	}

	/// <summary>The frame that starts the wait and 39 more (1.95 s) load nothing; the run after them loads the scene.</summary>
	static void AssertLoadsTwoSecondsLater(string scene) {
		// Engine.Frame never loads a scene itself, so a request made during these frames would
		// still sit in Application.requestedLevel.
		for (int i = 0; i < 40; i++)
			Engine.Frame(0.05f);
		Assert.Null(Application.requestedLevel);
		// Run's next frames take the request that falls due and load it.
		Host.Run();
		Assert.Equal(scene, Host.scene);
	}

	[Fact]
	public void MainMenuWritesFirstRunDefaultsAndOpensItsScreens() {
		Open("MenuPage");
		Assert.Contains("ads: ShowAd MENU", output.ToString());
		Assert.Equal(1, PlayerPrefs.GetInt(GameEnums.TotalUnlockedMissions));
		Assert.Equal(1, PlayerPrefs.GetInt(GameEnums.unlockdGuns));
		Assert.Equal(100f, PlayerPrefs.GetFloat(GameEnums.playerHealth));

		// A later menu run keeps a stored unlock count but writes player health back to 100.
		PlayerPrefs.SetInt(GameEnums.TotalUnlockedMissions, 3);
		PlayerPrefs.SetFloat(GameEnums.playerHealth, 20);
		Open("MenuPage");
		Assert.Equal(3, PlayerPrefs.GetInt(GameEnums.TotalUnlockedMissions));
		Assert.Equal(100f, PlayerPrefs.GetFloat(GameEnums.playerHealth));

		// Each button is tapped from a fresh menu, because a tap leaves the menu scene.
		foreach (var (button, scene) in new[] { ("PlayBtn", "UpgradePage"), ("SettingBtn", "SettingPage"), ("StoreBtn", "Store") }) {
			Open("MenuPage");
			Host.Tap(button);
			Assert.Equal(scene, Host.scene);
		}
	}

	[Fact]
	public void LevelGridShowsUnlockedTilesAndPlaysOnlyThose() {
		PlayerPrefs.SetInt(GameEnums.TotalUnlockedMissions, 3);
		Open("UpgradePage");
		for (int i = 1; i <= 12; i++) {
			Assert.Equal(i <= 3, Engine.objects.Find(o => o.name == "level" + i).activeSelf);
			Assert.Equal(i > 3, Engine.objects.Find(o => o.name == "lock" + i).GetComponent<SpriteRenderer>().enabled);
		}
		Scenes();
		// Tapping locked level5 loads nothing and leaves currentlevel at its reset value of 1.
		Host.Tap("level5");
		Assert.Equal("", Scenes());
		Assert.Equal(1, Status.currentlevel);

		Host.Tap("level2");
		Assert.Equal("Loading level2", Scenes());
		Assert.Equal(2, Status.currentlevel);

		// Raising the count to 12 checks that the last tile plays too.
		PlayerPrefs.SetInt(GameEnums.TotalUnlockedMissions, 12);
		Open("UpgradePage");
		Scenes();
		Host.Tap("level12");
		Assert.Equal("Loading level12", Scenes());
	}

	[Fact]
	public void LoadingLoadsItsSceneTwoSecondsAfterOpening() {
		Loading.levelName = "level2";
		// Load rather than Open, because Open's Run would already cover the 2 s and load level2
		// before the check.
		Host.Load("Loading");
		AssertLoadsTwoSecondsLater("level2");
	}

	[Fact]
	public void SettingsHomeButtonLoadsMenu() {
		Open("SettingPage");
		Host.Tap("Homebtn");
		Assert.Equal("MenuPage", Host.scene);
	}

	[Fact]
	public void StoreFailsUnpaidPurchasesAndRestoresOwnedProducts() {
		Open("Store");
		// Clears the buffer so that the checks see only the tap's lines.
		output.GetStringBuilder().Clear();
		Host.Tap("Buybtn1");
		Assert.Contains("billing: purchaseProduct com.norvatec.sniper3ddutycalls.noads", output.ToString());
		Assert.Contains("billing: queryInventory", output.ToString());
		Assert.False(PlayerPrefs.HasKey(GameEnums.NoAdsDone));

		// The stub's inventory answer returns these products, so opening the store again must
		// record both.
		GoogleIAB.owned.Add("com.norvatec.sniper3ddutycalls.noads");
		GoogleIAB.owned.Add("com.norvatec.sniper3ddutycalls.unlockalllevelsandguns");
		Open("Store");
		Assert.Equal("true", PlayerPrefs.GetString(GameEnums.NoAdsDone));
		Assert.Equal(15, PlayerPrefs.GetInt("archerylocks"));
		for (int bow = 2; bow <= 6; bow++)
			Assert.Equal(1, PlayerPrefs.GetInt("bow" + bow + "buy"));
	}

	[Fact]
	public void KillTargetOpensLevelCompleteTwoSecondsAfterTheLastKill() {
		// Host.Load sets ZombiesTarget to 3, so two kills leave level1 open.
		Open("level1");
		Host.Kill();
		Host.Kill();
		Assert.Equal("level1", Host.scene);
		// The third kill goes straight into Status instead of through Host.Kill. Host.Kill's Run
		// would pass the 2 s wait and load the next scene before the frame-by-frame check.
		Status.zombieCount++;
		AssertLoadsTwoSecondsLater("LevelCompletePage");
	}

	[Fact]
	public void LevelCompleteUnlocksTheNextLevelAndShowsTheScores() {
		// Finishing level 3 with 3 unlocked raises the count to 4, and because level 4 grants a
		// gun, guns go from 1 to 2. The labels show pointsScore, bonus and headShotsScore in that
		// order.
		Status.currentlevel = 3;
		PlayerPrefs.SetInt(GameEnums.TotalUnlockedMissions, 3);
		PlayerPrefs.SetInt(GameEnums.unlockdGuns, 1);
		Status.pointsScore = 120;
		Status.bonus = 30;
		Status.headShotsScore = 4;
		Open("LevelCompletePage");
		Assert.Contains("ads: ShowAd LEVEL_COMPLETE", output.ToString());
		Assert.Equal(4, PlayerPrefs.GetInt(GameEnums.TotalUnlockedMissions));
		Assert.Equal(2, PlayerPrefs.GetInt(GameEnums.unlockdGuns));
		Assert.Equal(new[] { "120", "30", "4" }, Labels());

		Scenes();
		Host.Tap("nextbtn");
		Assert.Equal("Loading UpgradePage", Scenes());
	}

	[Fact]
	public void LevelFailRetriesTheSameLevel() {
		Status.currentlevel = 5;
		Open("LevelFailPage");
		Assert.Contains("ads: ShowAd LEVEL_FAIL", output.ToString());
		Scenes();
		Host.Tap("Retrybtn");
		Assert.Equal("Loading level5", Scenes());
		Assert.Equal(5, Status.currentlevel);
	}

	[Fact]
	public void LevelEndBoardScalesToTheScreenAdvancesAndOpensItsScreens() {
		Screen.width = 640;
		Screen.height = 360;
		Status.currentlevel = 2;
		PlayerPrefs.SetInt(GameEnums.TotalUnlockedMissions, 2);
		Status.zombieCount = 7;
		Status.levelScore = 300;
		Status.totalScore = 900;
		Status.pointsScore = 50;
		Open("GameWin");
		// The placeholder is 64 x 32; against the 1280-wide reference, 640 wide halves it.
		Rect title = GameObject.Find("Title").guiTexture.pixelInset;
		Assert.Equal(32f, title.width, 3);
		Assert.Equal(16f, title.height, 3);
		// Opening the board already moves currentlevel from 2 to 3 and unlocks a third level. Its
		// labels show zombieCount, levelScore, totalScore and pointsScore.
		Assert.Equal(3, Status.currentlevel);
		Assert.Equal(3, PlayerPrefs.GetInt(GameEnums.TotalUnlockedMissions));
		Assert.Equal(new[] { "7", "300", "900", "50" }, Labels());

		Scenes();
		// Retry goes straight to level2 without Loading and sets currentlevel back to 2.
		Host.Tap("RetryBtn");
		Assert.Equal("level2", Scenes());
		Assert.Equal(2, Status.currentlevel);

		// Each tap leaves the board, so it is opened again before the next tap.
		Open("GameWin");
		Scenes();
		Host.Tap("NextLevelBtn");
		Assert.Equal("Loading level3", Scenes());

		Open("GameWin");
		Host.Tap("HomeBtn");
		Assert.Equal("MenuPage", Host.scene);
	}

	[Fact]
	public void GunsAreGrantedOnlyOnLevels4_7_9_11AndNeverLowered() {
		for (int level = 1; level <= 11; level++) {
			Status.currentlevel = level;
			PlayerPrefs.SetInt(GameEnums.unlockdGuns, 1);
			Open("LevelCompletePage");
			// The level reached (level + 1) grants 2, 3, 4 or 5 guns at 4, 7, 9 and 11, and any
			// other level leaves the reset value of 1. For example, level 6 reaches 7 and gives 3.
			int granted = level + 1 == 4 ? 2 : level + 1 == 7 ? 3 : level + 1 == 9 ? 4 : level + 1 == 11 ? 5 : 1;
			Assert.Equal(granted, PlayerPrefs.GetInt(GameEnums.unlockdGuns));
		}
		// Level 4's grant of 2 must not lower 5 guns already unlocked.
		Status.currentlevel = 3;
		PlayerPrefs.SetInt(GameEnums.unlockdGuns, 5);
		Open("LevelCompletePage");
		Assert.Equal(5, PlayerPrefs.GetInt(GameEnums.unlockdGuns));
	}

	[Fact]
	public void ReplayingAnEarlyLevelNeverLowersTheUnlockCount() {
		// Both end screens get the same check: finishing level 1 with 5 unlocked must keep 5.
		foreach (string scene in new[] { "LevelCompletePage", "GameWin" }) {
			Status.currentlevel = 1;
			PlayerPrefs.SetInt(GameEnums.TotalUnlockedMissions, 5);
			Open(scene);
			Assert.Equal(5, PlayerPrefs.GetInt(GameEnums.TotalUnlockedMissions));
		}
	}
}
