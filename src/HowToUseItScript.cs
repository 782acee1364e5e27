/*
 * Fills a help text with formatted usage instructions when it starts. It returns to the Menu scene
 * from a button or from the Android back key, and a second button opens a store search.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class HowToUseItScript : MonoBehaviour {
	public Text howToUseItTxt;

	// Use this for initialization
	void Start () {

		// The text below is built from color and size tags, which only render as styling when rich
		// text is on; otherwise the tags show up as raw characters.
		howToUseItTxt.supportRichText = true;

		// Tags nest here: a size opens inside a color and closes before it, and the last paragraph
		// embeds a larger, differently colored name inside a white span. An edit must keep every
		// opening tag matched by its closing tag, in reverse order of opening.
		howToUseItTxt.text = "You can choose between 2 different modes to use the app:\n\n" +
			"<color=fuchsia> <size=35>- Free Fly Meditation</size></color>\n" +
			"<color=fuchsia><size=35>- Guided Fly Meditation</size></color>\n\n" +
			"<color=white> <size=30>In Free Fly Meditation you are free to move with the arrows buttons and the meditation is totally free and up to you.</size></color>\n\n" +
			"<color=white> <size=30>With Guided Fly Meditations you will be guided through the meditation on your spiritual eye and you can choose between 3 different types: </size></color>\n\n" +
			"<color=fuchsia> <size=35>- 3 Minutes Meditation</size></color>\n" +
			"<color=fuchsia><size=35>- 10 Minutes Meditation</size></color>\n" +
			"<color=fuchsia><size=35>- 30 Minutes Meditation</size></color>\n\n" + 
			"<color=white> <size=30>To obtain the best results you'll have to concentrate on the spiritual eye that is located at the center of your eyebrows, keep your eyes on the rappresentation of the Third Eye at the center of the screen and follow the instructions you will be given during the meditation. </size></color>\n\n" +
			"<color=white> <size=30>If there is something you want to obtain, something you want to become, or something you want to happen, visualize that idea, keep it at the center of your eyebrows, stare at the Third Eye in the screen and concentrate with a lot of energy on it. The more your energy will be strong and the more your target will have possibility to happen. </size></color>\n\n" +
			"<color=white> <size=30>The Third Eye can be a powerfull instrument that if used in the right way can give us a lot of satisfactions, but remember to use it ONLY FOR GOOD THINGS AND NEVER TO HURT SOMEONE, or it will come back to you with even more intensity. </size></color>\n\n" +
			"<color=white> <size=30>The Third Eye rappresentation in this app is based on the Third Eye explained by <color=fuchsia> <size=35>PARAMHANSA YOGANANDA</size></color> and we strongly believe it is the most accurate visual rappresentation of it. </size></color>\n\n";
	}
	
	// Update is called once per frame
	void Update () {
		if (Application.platform == RuntimePlatform.Android) {
			// Escape is how the Android back key arrives, so this reaches the menu the same way
			// BackHome does.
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
		// The market: scheme asks the device to open a store search for the given publisher query
		// rather than a web page.
		Application.OpenURL ("market://search?q=pub:RallaNex"); 
	}
}
