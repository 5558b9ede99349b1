/*
 * Shows the level-complete screen. Start requests the LEVEL_COMPLETE ad, slides and fades the
 * scene objects in from off-screen, advances Status.currentlevel, raises the stored unlock count
 * and may raise the unlocked gun count. Update raycasts each click from this object's camera and
 * routes it by the hit object's name. OnGUI draws the points, bonus and head-shot scores.
 */
using UnityEngine;
using System.Collections;

public class LevelCompletPage : MonoBehaviour {
	
	public GameObject _LCBg;
	public GameObject _title;
	public GameObject _nextBtn;
	public GameObject _moregames;
	public GameObject _shareBtn;
	public GameObject _homeBtn;
	
	public GUIStyle guiStyle;
	private bool hidegui;
	
	void Start () {
		PromiseAdsManager.Instance.ShowAd(GameState.LEVEL_COMPLETE);
		iTween.FadeFrom(_LCBg.gameObject,iTween.Hash("alpha",0,"time",1.000f,"delay",0.1,"easetype","easeIn"));
		// MoveFrom starts each object at the given coordinate, here 10 or -10 world units away,
		// and eases it back to where it sits in the scene.
		iTween.MoveFrom(_title.gameObject,iTween.Hash("y",10,"time",1,"delay",0.1,"easetype","easeIn"));
		
		iTween.MoveFrom(_nextBtn.gameObject,iTween.Hash("x",10,"time",1,"delay",0.1,"easetype","easeIn"));
		iTween.MoveFrom(_moregames.gameObject,iTween.Hash("y",-10,"time",1,"delay",0.7,"easetype","easeIn"));
		iTween.MoveFrom(_homeBtn.gameObject,iTween.Hash("y",-10,"time",1,"delay",0.7,"easetype","easeIn"));
		iTween.MoveFrom(_shareBtn.gameObject,iTween.Hash("x",10,"time",1,"delay",0.8,"easetype","easeIn"));
		print(Status.pointsScore + " : StatuspointsScore");
		Status.currentlevel++;
		if (Status.currentlevel > PlayerPrefs.GetInt(GameEnums.TotalUnlockedMissions)) {
			PlayerPrefs.SetInt (GameEnums.TotalUnlockedMissions, Status.currentlevel);
		}
		// Gun unlocks fire only on exact level numbers. Winning level 3 makes currentlevel 4,
		// which lifts a stored gun count of 1 or 2 to 2. Reaching 7, 9 and 11 lifts it to 3, 4 and
		// 5, and other levels leave it unchanged.
		if(Status.currentlevel==4 && PlayerPrefs.GetInt(GameEnums.unlockdGuns) <= 2)
			PlayerPrefs.SetInt(GameEnums.unlockdGuns, 2);
		else if(Status.currentlevel == 7 && PlayerPrefs.GetInt(GameEnums.unlockdGuns) <= 3)
			PlayerPrefs.SetInt(GameEnums.unlockdGuns, 3);
		else if(Status.currentlevel == 9 && PlayerPrefs.GetInt(GameEnums.unlockdGuns) <= 4)
			PlayerPrefs.SetInt(GameEnums.unlockdGuns, 4);
		else if(Status.currentlevel == 11 && PlayerPrefs.GetInt(GameEnums.unlockdGuns) <= 5)
			PlayerPrefs.SetInt(GameEnums.unlockdGuns, 5);
	}
	
	void Update () {
		if (Input.GetMouseButtonDown(0)) {
        	Ray ray = camera.ScreenPointToRay (Input.mousePosition);
        	RaycastHit hit;
         	if (Physics.Raycast (ray, out hit)) {
				// The hit transform's name is compared case-sensitively, so the scene objects must
				// be named exactly nextbtn, homeBtn, moregames and sharebtn.
				if(hit.transform.name=="nextbtn"){
					Loading.levelName = "UpgradePage";
					Application.LoadLevel("Loading");
				}
				if(hit.transform.name=="homeBtn"){
					Application.LoadLevel("MenuPage");
				}
				if(hit.transform.name=="moregames") {
                	PromiseAdsManager.Instance.ShowMoreGamesNew();
				}
				if(hit.transform.name=="sharebtn"){
					IntegerMoreGames.Share();
				}
			}
		}
	}
	
	void foradd()
	{
		print("LC Ad adding here..............");
		// Logs a message, then cancels any pending Invoke calls of this method.
		CancelInvoke("foradd");
	}
	
	
	void OnGUI(){
		// The shared style is reset to 16-point bold each frame before drawing. The three labels
		// sit at x = width/2.1, with y at the height divided by 2.75, 1.93 and 1.53.
		guiStyle.fontSize = 16;
		guiStyle.fontStyle=FontStyle.Bold;
		GUI.Label(new Rect(Screen.width/2.1f,Screen.height/2.75f,1000,1000),Status.pointsScore.ToString(),guiStyle);
		GUI.Label(new Rect(Screen.width/2.1f,Screen.height/1.93f,1000,1000),Status.bonus.ToString(),guiStyle);
		GUI.Label(new Rect(Screen.width/2.1f,Screen.height/1.53f,1000,1000),Status.headShotsScore.ToString(),guiStyle);
	}
	
	IEnumerator wait()
   {
		GUI.contentColor = Color.white;
      yield return new WaitForSeconds(5);
		hidegui=true;
    }	
}
