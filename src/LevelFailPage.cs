/*
 * Shows the level-failed screen. Start requests the LEVEL_FAIL ad and tweens the background, title
 * and buttons in from off-screen. Update raycasts each click to retry, go home or open more games.
 * Status.currentlevel is left unchanged, so a retry reloads the same level through the Loading
 * scene.
 */
using UnityEngine;

public class LevelFailPage : MonoBehaviour {
	
	public GameObject _LFBg;
	public GameObject _title;
	public GameObject _retryBtn;
	public GameObject _moregames;
	public GameObject _homeBtn;
	
	private bool levelFailBool;
	
	void Start () {
		PromiseAdsManager.Instance.ShowAd(GameState.LEVEL_FAIL); 
		iTween.FadeFrom(_LFBg.gameObject,iTween.Hash("alpha",0,"time",1.000f,"delay",0.1,"easetype","easeIn"));
		iTween.MoveFrom(_title.gameObject,iTween.Hash("y",10f,"time",1,"delay",0.3,"easetype","easeIn"));
		iTween.MoveFrom(_retryBtn.gameObject,iTween.Hash("x",10f,"time",1,"delay",0.5,"easetype","easeIn"));
		iTween.MoveFrom(_moregames.gameObject,iTween.Hash("y",-10,"time",1,"delay",0.7,"easetype","easeIn"));
		iTween.MoveFrom(_homeBtn.gameObject,iTween.Hash("y",-10,"time",1,"delay",0.8,"easetype","easeIn"));
	
	}
	
	void foradd()
	{
		print("LF ad adding here.........");
		CancelInvoke("foradd");
	}
	
	void Update () {
		if (Input.GetMouseButtonDown(0)) {
        	Ray ray = camera.ScreenPointToRay (Input.mousePosition);
        	RaycastHit hit;
         	if (Physics.Raycast (ray, out hit)) {
				if(hit.transform.name=="Retrybtn"){
					// Retry only sets a flag here; the flag is acted on further down, during this
					// same click's handling.
					levelFailBool = true;	
				}
				if(hit.transform.name=="homebtn"){
					Application.LoadLevel("MenuPage");
				}
				if(hit.transform.name=="moregames") {
					print("more games...........");
                	PromiseAdsManager.Instance.ShowMoreGamesNew();
				}
				if(levelFailBool) {
					
					// The flag is cleared before loading. For example, with currentlevel at 5 this
					// opens Loading with "level5".
					levelFailBool = false;
					Loading.levelName ="level" + Status.currentlevel;
					Application.LoadLevel("Loading");
				}	
			}
		}
	}
}
