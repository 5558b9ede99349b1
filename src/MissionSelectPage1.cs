/*
 * Builds the mission grid. Start tweens the page in, then shows or hides each of the twelve
 * AllLevels entries against the unlocked count in PlayerPrefs. Update raycasts clicks to start an
 * unlocked level through the Loading scene, go home or open more games.
 */
using UnityEngine;

public class MissionSelectPage1 : MonoBehaviour {
	
	private GameObject levels;
	public GameObject [] AllLevels;

	public GameObject _levels;
	public GameObject _homeBtn;
	public GameObject _moregamesBtn;
	public GameObject _title;
	
	
	[HideInInspector]
	public int totalUnlockedLevels;
	public static string lvlName;
	
	/// <summary>
	/// AllLevels needs at least this many entries, or the loop in Start indexes past its end.
	/// </summary>
	private int totalMissions = 12;
	
	void Awake(){
		
	}
	
	void Start () {
		iTween.MoveFrom(_title.gameObject, iTween.Hash("y",10,"time",1f,"delay",0.1,"easetype","easeIn"));
		iTween.FadeFrom(_levels.gameObject, iTween.Hash("alpha",0,"time",1f,"delay",0.5,"easetype","easeIn"));
		iTween.MoveTo(_homeBtn.gameObject, iTween.Hash("y",-2.8,"time",1f,"delay",0.7,"easetype","easeIn"));
		iTween.MoveTo(_moregamesBtn.gameObject, iTween.Hash("y",-2.8,"time",1f,"delay",0.8,"easetype","easeIn"));
		// This is read before the default below is written, so on a first run it holds 0, which is
		// GetInt's result for a missing key.
		totalUnlockedLevels = PlayerPrefs.GetInt(GameEnums.TotalUnlockedMissions);
		
		if (!PlayerPrefs.HasKey(GameEnums.TotalUnlockedMissions))
		{ 
			PlayerPrefs.SetInt(GameEnums.TotalUnlockedMissions, 1);
			
		}
		for (int i = 0;i<totalMissions;i++) {
			
			// With three missions unlocked, indices 0 to 2 are activated and their parent's sprite
			// and collider switched off. Indices 3 to 11 are deactivated, with the parent's sprite
			// and collider switched on.
			if (i < PlayerPrefs.GetInt (GameEnums.TotalUnlockedMissions)) {
				print("falos ...");
				AllLevels[i].SetActive(true);
				AllLevels[i].transform.parent.gameObject.GetComponent<SpriteRenderer> ().enabled = false;
				AllLevels[i].transform.parent.gameObject.GetComponent<BoxCollider> ().enabled = false;
			} else {	
				print("truee ...");
				AllLevels[i].transform.parent.gameObject.GetComponent<SpriteRenderer> ().enabled = true;
				AllLevels[i].transform.parent.gameObject.GetComponent<BoxCollider> ().enabled = true;
				AllLevels[i].SetActive (false);
			}
		}
		
	}		
	
	void Update () {
		if (Input.GetMouseButtonDown(0)) 
		{
        	Ray ray = camera.ScreenPointToRay (Input.mousePosition);
        	RaycastHit hit;
         	if (Physics.Raycast (ray, out hit)) 
			{
				// Objects named level1 to level12 respond to taps, but only when the level number is
				// within the unlocked count.
				for(int i=1;i<=totalMissions;i++)
				{
					if(hit.transform.name=="level"+i)
					if(i <= PlayerPrefs.GetInt(GameEnums.TotalUnlockedMissions))
					{
						// Sets the shared level number from which the win, fail and retry paths
						// build their scene names.
						Status.currentlevel = i;
						Loading.levelName = "level" + i;
						Application.LoadLevel("Loading");
					}
				}
				if(hit.transform.name=="homebtn"){ 
					Application.LoadLevel("MenuPage");
				}
				if(hit.transform.name=="moregames"){ 
               		PromiseAdsManager.Instance.ShowMoreGamesNew();	
					print("moregame............");
				}
			}
		}
	}
}
