/*
 * Polls the shared Status.zombieCount each frame and, once it reaches ZombiesTarget, loads the
 * level-complete scene after a two-second pause.
 */
using UnityEngine;
using System.Collections;

public class ZombieTarget : MonoBehaviour {
	
	public int ZombiesTarget;
	
	private bool lvlCompleteBool;
	private bool gameWinBool;
	// Use this for initialization
	void Start ()
	{
		lvlCompleteBool =false;

	}
	
	// Update is called once per frame
	void Update ()
	{
	
		if(ZombiesTarget<=Status.zombieCount && lvlCompleteBool==false)
		{
			// The flag is set before the coroutine starts, so later frames don't start a second
			// wait.
			lvlCompleteBool = true;
			StartCoroutine(wait());
		}
	
	
	}
	
	IEnumerator wait()
	{
		yield return new WaitForSeconds(2.0f);
		if(lvlCompleteBool)
		{
			Application.LoadLevel("LevelCompletePage");
			lvlCompleteBool = false;
		}
		
		if(gameWinBool)
		{
		gameWinBool = false;
		}
	}
	
}
