/*
 * Runs the main menu. Start requests the MENU ad, counts visits, tweens the buttons in and seeds
 * the PlayerPrefs defaults that the mission and win pages read. Update raycasts clicks from the
 * main camera to switch scenes or open more games.
 */
using UnityEngine;

public class MenuPage : MonoBehaviour {
	
	public GameObject _menuBg;
	public GameObject _title;
	public GameObject _playBtn;
	public GameObject _moregames;
	public GameObject _storebtn;
	public GameObject _settingBtn;
	
	/// <summary>
	/// Because this field is static, it keeps counting Start calls across scene loads for the whole
	/// run.
	/// </summary>
	public static int  showedtimes = 0;
	
	void Awake(){
	}
	
	void Start () {
		PromiseAdsManager.Instance.ShowAd(GameState.MENU); 
		showedtimes++;
		iTween.FadeFrom(_menuBg.gameObject,iTween.Hash("alpha",0,"time",1,"delay",0.1,"easetype","easeOutQuint"));
		iTween.FadeFrom(_playBtn.gameObject,iTween.Hash("alpha",0,"time",1,"delay",1.2,"easetype","easeOutQuint"));
		
		iTween.MoveTo(_moregames.gameObject, iTween.Hash("y",-3.25,"time",1,"delay",0.5,"easetype","easeIn"));
		iTween.MoveTo(_storebtn.gameObject, iTween.Hash("y",-3.25,"time",1,"delay",0.7,"easetype","easeIn"));
		iTween.MoveTo(_settingBtn.gameObject, iTween.Hash("y",-3.25,"time",1,"delay",0.6,"easetype","easeIn"));
	
		// Defaults are written only when a key is missing, so saved progress survives. A first run
		// starts with one mission and one gun unlocked.
		if (!PlayerPrefs.HasKey(GameEnums.TotalUnlockedMissions))
		{ 
			PlayerPrefs.SetInt(GameEnums.TotalUnlockedMissions, 1);
			
		}
		if(!PlayerPrefs.HasKey(GameEnums.unlockdGuns))
		{
			PlayerPrefs.SetInt(GameEnums.unlockdGuns,1);
		}
			
		// Unlike the two keys above, player health is reset to 100 every time the menu starts.
		PlayerPrefs.SetFloat(GameEnums.playerHealth,100);
		
	}		
	
	void Update () {
		if (Input.GetMouseButtonDown(0)) {
        	Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
        	RaycastHit hit;
         	// Casts up to 10000 units and matches the collider's object name exactly, including
         	// case.
         	if (Physics.Raycast (ray, out hit, 10000)) {
				if(hit.collider.gameObject.name == "PlayBtn"){
					Application.LoadLevel("UpgradePage");
				}
				if(hit.collider.gameObject.name == "SettingBtn"){
					Application.LoadLevel("SettingPage");
				}
				if(hit.collider.gameObject.name == "StoreBtn"){
					Application.LoadLevel("Store");
				}
				if(hit.collider.gameObject.name == "MoregamesBtn"){ 
                        PromiseAdsManager.Instance.ShowMoreGamesNew();
				}
			}
		}
	}
	
	private void MovingControls(Vector2 position){
		
	}
	
}
