// Stand-in for the ad and share services (PromiseAdsManager, IntegerMoreGames): a plain replacement
// that only logs what the game asks of them.
using UnityEngine;

public enum GameState { MENU, LEVEL_COMPLETE, LEVEL_FAIL }

public class PromiseAdsManager {
	public static PromiseAdsManager Instance = new PromiseAdsManager();

	public void ShowAd(GameState state) {
		Debug.Log("ads: ShowAd " + state);
	}

	public void ShowMoreGamesNew() {
		Debug.Log("ads: ShowMoreGamesNew");
	}
}

public class IntegerMoreGames {
	public static void Share() {
		Debug.Log("share: Share");
	}
}
