/*
 * Runs the level-won screen built from legacy GUITextures. Start finds each texture by scene
 * object name, sizes it from the screen width and tweens it into place with staggered iTween
 * delays. It then advances the shared Status.currentlevel and raises the stored unlock count in
 * PlayerPrefs. Update passes each mouse press to MovingControls, which hit-tests button screen
 * rects to load the next level, a retry or the menu. OnGUI draws four Status score values over the
 * board every frame.
 */
using UnityEngine;
using System.Collections;

public class GameWin : MonoBehaviour {
	
	private GUITexture homeBtn;
	private GUITexture moregameBtn;
	private GUITexture retryBtn;
	
	
	private GUITexture levelCompletBg;
	private GUITexture title;
	private GUITexture boardBg;
	private GUITexture nextLevelBtn;
	private GUITexture innerBg;
	private GUITexture charactor;
	private GUITexture scoreTexts;
	private GUITexture gPlusBtn;
	private GUITexture fbBtn;
	private GUITexture lBoardBtn;
	private GUITexture achivementBtn;
	private GUITexture congratestxt;
	private GUITexture greatjobtxt;
	
	/// <summary>
	/// Target positions are in viewport space, with x and y running from 0 to 1 across the screen;
	/// z orders overlapping GUITextures.
	/// </summary>
	private Vector3 _menuPos = new Vector3(0,0,1);
	private Vector3 _titlePos = new Vector3(0.3f,0.87f,5);
	private Vector3 _charactorPos = new Vector3(0.65f,0.38f,6);
	private Vector3 _scoreTextsPos = new Vector3(0.3f,0.44f,6);
	private Vector3 _innerBgPos = new Vector3(0.28f,0.40f,5);
	private Vector3 _homePos = new Vector3(0.29f,0.16f,6);
	private Vector3 _nextBtnPos = new Vector3(0.61f,0.17f,6);
	private Vector3 _morePos = new Vector3(0.455f,0.16f,6);
	private Vector3 _retryPos = new Vector3(0.6f,0.16f,6);
	
	private int cLevelNum;
	
	public GUIStyle guiStyle;
	private bool hidegui;
		
		
	void Start () {
		cLevelNum = 1;
		
		levelCompletBg = GameObject.Find("LevelCompletBg").guiTexture;
		// Stretches the background over the full screen in pixels, for example 1280 by 720 on a
		// 1280 by 720 display.
		levelCompletBg.pixelInset = new Rect(0,0,Screen.width,Screen.height);
		
		title = GameObject.Find("Title").guiTexture;
		// Each of the five board textures is sized the same way. Its current inset size goes into
		// guiControl.buttoncalculations with 1280 and 480, and the new size is then Screen.width
		// divided by guiControl.ydashval and by zval. The call must come before the Rect that
		// reads those fields.
		guiControl.buttoncalculations(title.gameObject.guiTexture.pixelInset.width,title.gameObject.guiTexture.pixelInset.height,1280,480);
		title.pixelInset = new Rect(0,0,Screen.width/guiControl.ydashval,Screen.width/guiControl.zval);

		boardBg = GameObject.Find("BoardBg").guiTexture;
		guiControl.buttoncalculations(boardBg.gameObject.guiTexture.pixelInset.width,boardBg.gameObject.guiTexture.pixelInset.height,1280,480);
		boardBg.pixelInset = new Rect(0,0,Screen.width/guiControl.ydashval,Screen.width/guiControl.zval);
		
		innerBg = GameObject.Find("InnerBg").guiTexture;
		guiControl.buttoncalculations(innerBg.gameObject.guiTexture.pixelInset.width,innerBg.gameObject.guiTexture.pixelInset.height,1280,480);
		innerBg.pixelInset = new Rect(0,0,Screen.width/guiControl.ydashval,Screen.width/guiControl.zval);
		
		charactor = GameObject.Find("Charactor").guiTexture;
		guiControl.buttoncalculations(charactor.gameObject.guiTexture.pixelInset.width,charactor.gameObject.guiTexture.pixelInset.height,1280,480);
		charactor.pixelInset = new Rect(0,0,Screen.width/guiControl.ydashval,Screen.width/guiControl.zval);
		
		scoreTexts = GameObject.Find("ScoreTexts").guiTexture;
		guiControl.buttoncalculations(scoreTexts.gameObject.guiTexture.pixelInset.width,scoreTexts.gameObject.guiTexture.pixelInset.height,1280,480);
		scoreTexts.pixelInset = new Rect(0,0,Screen.width/guiControl.ydashval,Screen.width/guiControl.zval);

		homeBtn = GameObject.Find("HomeBtn").guiTexture;
		// Buttons scale with screen width only. On a 1280-pixel-wide screen, home and more-games
		// are 128 by 128 and retry is about 151 by 122.
		homeBtn.pixelInset = new Rect(0,0,Screen.width/10,Screen.width/10);
		
		moregameBtn = GameObject.Find("MoreGameBtn").guiTexture;
		moregameBtn.pixelInset = new Rect(0,0,Screen.width/10,Screen.width/10);
		
		retryBtn = GameObject.Find("RetryBtn").guiTexture;
		retryBtn.pixelInset = new Rect(0,0,Screen.width/8.5f,Screen.width/10.5f);
		
		nextLevelBtn = GameObject.Find("NextLevelBtn").guiTexture;
		fbBtn = GameObject.Find("FbBtn").guiTexture;
	
		
		// The background and board fade in over 0.8 s after a 0.1 s delay. The title follows at
		// 0.5 s, the character, score panel and inner board at 0.8 s, and the buttons between 0.8
		// and 1.1 s.
		iTween.FadeTo(levelCompletBg.gameObject,iTween.Hash("alpha",1,"time",0.8f,"delay",0.1,"easetype","easeOutQuint"));
		iTween.ScaleTo(levelCompletBg.gameObject,iTween.Hash("x",0,"y",0,"time",0.8f,"delay",0.1,"easetype","easeOutQuint"));
		
		iTween.FadeTo(boardBg.gameObject,iTween.Hash("alpha",1,"time",0.8f,"delay",0.1,"easetype","easeOutQuint"));
		iTween.ScaleTo(boardBg.gameObject,iTween.Hash("x",0,"y",0,"time",0.8f,"delay",0.1,"easetype","easeOutQuint"));
		
		iTween.MoveTo(charactor.gameObject,iTween.Hash("x",_charactorPos.x,"y",_charactorPos.y,"time",0.4,"delay",0.8,"easetype","easeOutQuint"));
		iTween.MoveTo(scoreTexts.gameObject,iTween.Hash("x",_scoreTextsPos.x,"y",_scoreTextsPos.y,"time",0.4,"delay",0.8,"easetype","easeOutQuint"));
		iTween.MoveTo(innerBg.gameObject,iTween.Hash("x",_innerBgPos.x,"y",_innerBgPos.y,"time",0.4,"delay",0.8,"easetype","easeOutQuint"));
		iTween.MoveTo(title.gameObject,iTween.Hash("x",_titlePos.x,"y",_titlePos.y,"time",0.4,"delay",0.5,"easetype","easeOutQuint"));
		
		iTween.MoveTo(homeBtn.gameObject,iTween.Hash("x",_homePos.x,"y",_homePos.y,"time",0.4,"delay",1,"easetype","easeOutQuint"));
		iTween.MoveTo(moregameBtn.gameObject,iTween.Hash("x",_morePos.x,"y",_morePos.y,"time",0.4,"delay",1.1,"easetype","easeOutQuint"));
		iTween.MoveTo(retryBtn.gameObject,iTween.Hash("x",_retryPos.x,"y",_retryPos.y,"time",0.4,"delay",0.9,"easetype","easeOutQuint"));
		iTween.MoveTo(nextLevelBtn.gameObject,iTween.Hash("x",_nextBtnPos.x,"y",_nextBtnPos.y,"time",0.5,"delay",0.8,"easetype","easeOutQuint","onComplete","animDone","onCompleteTarget",this.gameObject));
		
		
			
		// Advancing the level here means the next button below builds its scene name from the new
		// number; retry steps back to the level just won.
		Status.currentlevel++;
		print(Status.currentlevel);
		// Worked case: winning level 4 makes currentlevel 5. A stored count of 4 becomes 5, while
		// a stored 7 stays 7, so this step only ever raises the count.
		if(Status.currentlevel > PlayerPrefs.GetInt(GameEnums.TotalUnlockedMissions)){ 
			PlayerPrefs.SetInt(GameEnums.TotalUnlockedMissions, Status.currentlevel);
		} 
		if(Status.currentlevel>= 3 && PlayerPrefs.GetInt(GameEnums.TotalUnlockedMissions)<2) 
			PlayerPrefs.SetInt(GameEnums.TotalUnlockedMissions, 2);
		if(Status.currentlevel>= 6 && PlayerPrefs.GetInt(GameEnums.TotalUnlockedMissions)<3) 
			PlayerPrefs.SetInt(GameEnums.TotalUnlockedMissions, 3);
		if(Status.currentlevel>= 9 && PlayerPrefs.GetInt(GameEnums.TotalUnlockedMissions)<4) 
			PlayerPrefs.SetInt(GameEnums.TotalUnlockedMissions, 4);
		
		print("GameEnums.TotalUnlockedLevs : " + PlayerPrefs.GetInt(GameEnums.TotalUnlockedMissions));
	}
		
	
	void Update () {
		if (Input.GetMouseButtonDown(0)) {
			MovingControls (Input.mousePosition);
		}
	}	
	
	/// <summary>
	/// Every button is tested on its own rather than stopping at the first hit, so a press inside
	/// two overlapping rects acts on both.
	/// </summary>
	private void MovingControls(Vector2 position){
		
		if ( nextLevelBtn.GetScreenRect().Contains(position)){
			// Start has already advanced currentlevel, so winning level 2 stores "level3" here for
			// the Loading scene to open.
			Loading.levelName ="level" + Status.currentlevel;
			Application.LoadLevel("Loading");
		}
		if ( retryBtn.GetScreenRect().Contains(position)){
			// Steps back to the level just played, for example from 3 to 2, and loads "level2"
			// directly without the Loading scene.
			Status.currentlevel--;
			Application.LoadLevel("level" +Status.currentlevel);
		}
		if ( homeBtn.GetScreenRect().Contains(position)){ 
			Application.LoadLevel("MenuPage");
		} 
		if ( fbBtn.GetScreenRect().Contains(position)){
			
		}		
	}
	
	void OnGUI(){
		
		
		// All four labels share x at Screen.width/2.05, about 624 on a 1280-wide screen. They
		// stack down from the top by dividing the height: on 720 pixels the rows land near 236,
		// 281, 320 and 365. The 1000 by 1000 rects leave room for long numbers.
		GUI.Label(new Rect(Screen.width/2.05f,Screen.height/3.05f,1000,1000),Status.zombieCount.ToString(),guiStyle);
		GUI.Label(new Rect(Screen.width/2.05f,Screen.height/2.56f,1000,1000),Status.levelScore.ToString(),guiStyle);
		GUI.Label(new Rect(Screen.width/2.05f,Screen.height/2.25f,1000,1000),Status.totalScore.ToString(),guiStyle);
		GUI.Label(new Rect(Screen.width/2.05f,Screen.height/1.97f,1000,1000),Status.pointsScore.ToString(),guiStyle);
		
	}
	
	/// <summary>
	/// Sets the GUI text colour to white, waits five seconds, then sets hidegui.
	/// </summary>
	IEnumerator wait()
   {
		GUI.contentColor = Color.white;
      yield return new WaitForSeconds(5);
		hidegui=true;
    }			
}
