/*
 * Acts as an in-between scene. Other pages set the static levelName and then load this scene.
 * Update polls how much of that level has streamed in, and once the progress reads 1.0 it starts a
 * coroutine that loads it after two seconds.
 */
using UnityEngine;
using System.Collections;

public class Loading : MonoBehaviour {
	
	/// <summary>
	/// Must hold a scene name before this scene opens, such as "level3" or "UpgradePage", as set by
	/// the page that loads Loading.
	/// </summary>
	public static string levelName = "Loading";
	public static int getLevelName;
	
	private Rect wheelPosition;
	private Vector2 wheelCenter;
	
	private GUITexture menuScreenButtonStrip;
	private GUITexture downStrip;

	private float min;
	private float angle = 10f;

	
	private Vector2 deltaPivot = Vector2.zero;
		
	private Vector3 _homePos = new Vector3(0,0.9f,6);
	private Vector3 _backPos = new Vector3(0,0,5);
	private Vector3 _moreGamesPos = new Vector3(0.865f,0.91f,10);
	private Vector3 _continuePos = new Vector3(0.82f,0,5);
	private Vector3 _wheelPos = new Vector3(0.4f,1.2f,6);
	
	
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		angle += 100 * Time.deltaTime;
		float value = Application.GetStreamProgressForLevel(levelName);
		// min counts up while it does not exceed the 0-to-1 progress value. It reaches 1 on the
		// first frame and 2 once the progress is 1.0.
		if(min <= value)
		min++;
		if(Application.GetStreamProgressForLevel(levelName) == 1.0f)
		{
			StartCoroutine(wait());
			
		}
		
		
		if (Input.GetMouseButtonDown(0))
		{
			MovingControls (Input.mousePosition);
		}
	}
	
	
	private void MovingControls(Vector2 position){
	}
	
	 void OnGUI(){
		Matrix4x4 m = GUI.matrix;
		GUI.matrix = m;
	}
	IEnumerator wait() {
	  	yield return new WaitForSeconds(2);
		Application.LoadLevel(levelName);
    }
}
