/*
 * Runs the settings page. Start tweens the logo, title and buttons in from off-screen. Update
 * raycasts clicks from the main camera up to 10000 units to go to the menu or open more games.
 */
using UnityEngine;

public class SettingPage : MonoBehaviour {
	
	public GameObject _title;
	public GameObject _logoBg;
	public GameObject _homebtn;
	public GameObject _soundBtn;
	public GameObject _moregames;
	
	void Awake(){
		
	}
	
	void Start () {
		// No easetype is given here, so this fade uses iTween's default easing.
		iTween.FadeFrom(_logoBg.gameObject,iTween.Hash("alpha",0,"time",0.8f,"delay",0.1));
		iTween.MoveFrom(_title.gameObject,iTween.Hash("y",10,"time",1,"delay",0.1,"easetype","easeIn"));
		iTween.MoveFrom(_moregames.gameObject,iTween.Hash("y",-10,"time",1,"delay",0.4,"easetype","easeIn"));
		iTween.MoveFrom(_homebtn.gameObject,iTween.Hash("y",-10,"time",1,"delay",0.4,"easetype","easeIn"));
		iTween.MoveFrom(_soundBtn.gameObject,iTween.Hash("y",-10,"time",1,"delay",0.6,"easetype","easeIn"));
		
	}		
	
	void Update () {
		if (Input.GetMouseButtonDown(0)) {
        	Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
        	RaycastHit hit;
         	if (Physics.Raycast (ray, out hit, 10000)) {
				// Names are matched exactly, including case, so the scene objects must be named
				// Homebtn and Moregamesbtn.
				if(hit.collider.gameObject.name == "Homebtn"){
					Application.LoadLevel("MenuPage");
				}
				if(hit.collider.gameObject.name == "Moregamesbtn"){ 
               	PromiseAdsManager.Instance.ShowMoreGamesNew();
				}
			}
		}
	}
}
