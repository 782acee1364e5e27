/*
 * Handles the buttons and back key of an info screen: it returns to Menu, opens a store search or
 * opens the privacy page.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class InfoSript : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (Application.platform == RuntimePlatform.Android) {
			// The Android back key arrives as Escape.
			if (Input.GetKeyDown(KeyCode.Escape)) { 
				SceneManager.LoadScene ("Menu"); 
				return;
			}

		}
	} 
	
	public void BackHome () {
		SceneManager.LoadScene ("Menu"); 
	} 
	public void GoRallaNex () {
		Application.OpenURL ("market://search?q=pub:RallaNex"); 
	}

	public void GoPrivacy () {
		Application.OpenURL ("http://www.thirdeyeapp.example/privacy-policy-3d-third-eye.htm"); 
	}
}
