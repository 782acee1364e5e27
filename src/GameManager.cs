/*
 * Handles the menu: each public method loads a scene, and the guided-session starters first raise
 * one of three flags that Move reads to pick the session length. The first instance to wake
 * becomes the static instance, which other scripts read.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour {
	public static GameManager instance;
	/// <summary>
	/// All three stay false for a free session started by StartGame; each starter sets one flag and
	/// none of these methods resets any of them.
	/// </summary>
	public bool treMin, dieciMin, trentaMin;

	void Awake () {

		if (instance == null) {
			instance = this;
		}

	}
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		if (Application.platform == RuntimePlatform.Android) {
			// On Android the back key arrives as Escape, and in the menu it quits the app.
			if (Input.GetKeyDown(KeyCode.Escape)) { 
				Application.Quit();
				return;
			}
			
		}
	}

	public void StartGame (){
		SceneManager.LoadScene ("Main"); 
		// Keeps the screen awake for the session; Move sets the system timeout again when it
		// leaves the session.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}

	public void StartTreMin (){
		treMin = true;
		SceneManager.LoadScene ("Main"); 
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}

	public void StartDieciMin (){
		dieciMin = true;
		SceneManager.LoadScene ("Main"); 
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}

	public void StartTrentaMin (){
		trentaMin = true;
		SceneManager.LoadScene ("Main"); 
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}

	public void GoHowToUseIt () {
		SceneManager.LoadScene ("HowToUseIt"); 
	}

	public void GoCredits () {
		SceneManager.LoadScene ("Credits"); 
	}

	public void GoRallaNex () {
		SceneManager.LoadScene ("Info"); 
	}

	public void GoBack () {
		SceneManager.LoadScene ("Menu");
	}
}
