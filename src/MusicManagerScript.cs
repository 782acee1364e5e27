/*
 * Plays a music clip when asked, if the Music preference allows, and raises its volume slowly from
 * zero. It needs an AudioSource on the same object, or the GetComponent calls return nothing to
 * set.
 */
using UnityEngine;

public class MusicManagerScript : MonoBehaviour {
	public static MusicManagerScript instance;

	public AudioClip ajnaMusic;

	private AudioSource audioSource;

	private int musicInt;
	private float volumeFloat;
	private float TimeT;
	private int tempo;

	private bool playing;

	void Awake () {

		if (instance == null) {
			instance = this;
		}

	}
	// Use this for initialization
	void Start () {
		tempo = 0;
		volumeFloat = 0f;
		playing = false;
	}
	
	void FixedUpdate () {
		
		TimeT = TimeT + Time.deltaTime;
		int timeT2 = (int)TimeT;
		// Every 10 s of summed time while playing, volume rises by 0.01, so reaching 1.0 takes 100
		// rises, about 1000 s. tempo only advances while playing, so the first rise comes on the
		// first step after PlayMusic.
		if (timeT2 >= tempo + 10) {
			if (playing == true) {
				volumeFloat = volumeFloat + 0.01f;
				audioSource = GetComponent<AudioSource> ();
				audioSource.volume = volumeFloat;			
				tempo = timeT2;
			}
		}
		
	}

	public void PlayMusic () {
		// A missing Music key counts as 1, music on; any other stored value leaves the music off.
		if (PlayerPrefs.HasKey ("Music")) {
			musicInt = PlayerPrefs.GetInt ("Music");
		} else {
			musicInt = 1;
		}

		if (musicInt == 1) {
			audioSource = GetComponent<AudioSource> ();
			audioSource.clip = ajnaMusic;
			audioSource.volume = 0f;
			audioSource.Play ();
			playing = true;
		}
	}

}
