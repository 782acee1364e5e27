/*
 * Shows a credits text and sends the user back to the Menu scene or out to a privacy page in the
 * device's URL handler.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Credits : MonoBehaviour {
	public Text howToUseItTxt;
	
	// Use this for initialization
	void Start () {

		// Rich text must be on so the color and size tags in the string below render as styling
		// instead of showing as literal characters.
		howToUseItTxt.supportRichText = true;

		howToUseItTxt.text = "The Third Eye rapresented in this app is based on the Third Eye described by \n\n" +
			"<color=fuchsia> <size=30>PARAMHANSA YOGANANDA</size></color>\n\n";


	}

	// Update is called once per frame
	void Update () {
		if (Application.platform == RuntimePlatform.Android) {
			if (Input.GetKeyDown(KeyCode.Escape)) { 
				SceneManager.LoadScene ("Menu"); 
				return;
			}
			
		}
	}
	public void BackHome () {
		SceneManager.LoadScene ("Menu"); 
	}

	public void GoPrivacy () {
		Application.OpenURL ("http://www.thirdeyeapp.example/privacy-policy-3d-third-eye.htm"); 
	}

}
