/*
 * Moves the viewer forward or backward along its own z toward a target object and keeps labels for
 * instructions, direction and speed, seconds left and distance. Free or guided sessions are chosen
 * by GameManager flags read in Start; guided ones back the viewer off and start it moving.
 * FixedUpdate adds up elapsed time, applies key and button input to speed2 and the two direction
 * flags, moves the transform and shows a timed run of instruction lines. Once a second while
 * moving it samples the offset to the target, and half a second later it estimates the seconds
 * left; that estimate starts the music and hides the controls near the end. Coming within reach of
 * the object tagged Occhio loads scene 0.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Move : MonoBehaviour {
	public static Move instance;
	/// <summary>
	/// speed is the arrow-key lateral speed in units per second. speed2 is the forward or backward
	/// speed, stepped by 0.1; this class never lets it go below zero, because every decrement that
	/// reaches zero clamps it and stops both directions.
	/// </summary>
	public float speed = 0.3f;
	public float speed2;
	
	/// <summary>
	/// At most one of these is true: each path that sets one does so only when both are false, and
	/// every stop clears both.
	/// </summary>
	private bool avantiOn;
	private bool indietroOn;
	private Text testoIniziale;
	private Text testoVelocity;
	private Text testoSecondi;
	private Text testoDistanza;
	/// <summary>
	/// TimeT is seconds since start, summed in FixedUpdate; tempo is the whole second at which the
	/// distance was last sampled.
	/// </summary>
	private float TimeT;
	private int tempo;
	private string direzione;
	/// <summary>
	/// Target offsets taken half a second apart; the difference of their z parts is the distance
	/// covered in that half second.
	/// </summary>
	private Vector3 offset; 
	private Vector3 offset1; 
	private float distanzaPercorsa;
	/// <summary>
	/// distanzaArrivo is the remaining z gap to the target, and tempoRimanente is the estimated
	/// number of seconds until arrival.
	/// </summary>
	private float distanzaArrivo;
	private float tempoRimanente;

	/// <summary>
	/// bottoneAvanti and bottoneIndietro are hidden about 20 s before arrival and canvasTotale
	/// about 10 s before.
	/// </summary>
	public GameObject occhio;

	public GameObject bottoneAvanti;
	public GameObject bottoneIndietro;

	public GameObject canvasTotale;


	void Awake () {
		
		if (instance == null) {
			instance = this;
		}
		
	}
	// Update is called once per frame
	void Update () {
		if (Application.platform == RuntimePlatform.Android) {
			if (Input.GetKeyDown(KeyCode.Escape)) { 
				SceneManager.LoadScene ("Menu"); 
				// Leaving early through the back key puts back the system sleep timeout that
				// GameManager set to never sleep.
				Screen.sleepTimeout = SleepTimeout.SystemSetting;
				return;
			}
			
		}
	}
	// Use this for initialization
	void Start () {
		tempo = 0;
		// GameObject.Find matches by name, so all four objects must exist and hold a Text, or
		// Start stops with a null reference.
		testoIniziale = GameObject.Find ("TestoIniziale").GetComponent<Text> ();
		testoVelocity = GameObject.Find ("TestoVelocity").GetComponent<Text> ();
		testoSecondi = GameObject.Find ("TestoSecondi").GetComponent<Text> ();
		testoDistanza = GameObject.Find ("TestoDistanza").GetComponent<Text> ();
		testoIniziale.text = "Cllick Arrows for increase or decrease velocity and for directions.";
		testoVelocity.text = string.Empty;
		// Only world z is measured, so lateral moves from the arrow keys do not change the shown
		// distance.
		distanzaArrivo = occhio.transform.position.z - transform.position.z;
		int distanzaArrivo1 = (int)distanzaArrivo;
		testoSecondi.text = string.Empty;
		testoDistanza.text = "" + distanzaArrivo1;
		if (GameManager.instance.treMin == true) {
			// Translate works in local space; with an unrotated object this adds 36 to the gap. At
			// 0.3 units per second those 36 units take 120 s, the same figure at which
			// PrendiDistanza2 starts the music.
			transform.Translate (new Vector3 (0f, 0f, -36f));
			distanzaArrivo = occhio.transform.position.z - transform.position.z;
			distanzaArrivo1 = (int)distanzaArrivo;
			testoDistanza.text = "" + distanzaArrivo1;
			speed2 = 0.3f;
			avantiOn = true;
			testoIniziale.text = "Meditation has begun, follow the instructions and enjoy the experience.";
		}
		if (GameManager.instance.dieciMin == true) {
			// The added 167 units take about 557 s at 0.3 units per second.
			transform.Translate (new Vector3 (0f, 0f, -167f));
			distanzaArrivo = occhio.transform.position.z - transform.position.z;
			distanzaArrivo1 = (int)distanzaArrivo;
			testoDistanza.text = "" + distanzaArrivo1;
			speed2 = 0.3f;
			avantiOn = true;
			testoIniziale.text = "Meditation has begun, click the Arrows for increase or decrease velocity and for directions.";
		}
		if (GameManager.instance.trentaMin == true) {
			// The added 540 units take 1800 s, thirty minutes, at 0.3 units per second.
			transform.Translate (new Vector3 (0f, 0f, -540f));
			distanzaArrivo = occhio.transform.position.z - transform.position.z;
			distanzaArrivo1 = (int)distanzaArrivo;
			testoDistanza.text = "" + distanzaArrivo1;
			speed2 = 0.3f;
			avantiOn = true;
			testoIniziale.text = "Meditation has begun, click the Arrows for increase or decrease velocity and for directions.";
		}
	}

	void AggiornaDistanza () {
		// Two samples half a second apart give the actual z speed without reading speed2, so the
		// estimate follows whatever the transform really did.
		offset = occhio.transform.position - transform.position;
		Invoke ("PrendiDistanza2", 0.5f);
	}

	void PrendiDistanza2 () {
		offset1 = occhio.transform.position - transform.position;
		distanzaPercorsa = offset.z - offset1.z;
		distanzaArrivo = offset1.z;
		// Remaining over covered gives the number of half-second intervals left, and halving gives
		// seconds. For example, speed2 0.3 covers 0.15 per half second, so 36 units left gives 36
		// / 0.15 / 2 = 120. Moving away makes distanzaPercorsa and the estimate negative.
		tempoRimanente = distanzaArrivo / distanzaPercorsa / 2f;
		int tempoRimanente1 = (int)tempoRimanente;
		int distanzaArrivo1 = (int)distanzaArrivo;
		// Moving backward or stopped leaves avantiOn false, so the seconds label shows "_".
		if (avantiOn == true) {
			testoSecondi.text = "" + tempoRimanente1;
		}
		else {
			testoSecondi.text = "_";
		}
		testoDistanza.text = "" + distanzaArrivo1;
		// Needs the truncated estimate to equal exactly 120, so a run of samples that goes from
		// 121 to 119 does not start the music.
		if (tempoRimanente1 == 120) {
			MusicManagerScript.instance.PlayMusic ();
		}
		// A positive distanzaPercorsa means the last half second closed the gap, so the controls
		// hide only while approaching. Because of truncation, an estimate of 20.9 becomes 20 and
		// counts as under 21.
		if (distanzaPercorsa > 0f && tempoRimanente1 < 21) {
			bottoneAvanti.SetActive(false);
			bottoneIndietro.SetActive(false);
		}
		// Turning canvasTotale off hides every label as well; nothing in this class turns it back
		// on.
		if (distanzaPercorsa > 0f && tempoRimanente1 < 11) {
			canvasTotale.SetActive(false);	
		}
	}

	void FixedUpdate () {
		
		// Inside FixedUpdate, Time.deltaTime returns the fixed step length, so TimeT adds up fixed
		// steps.
		TimeT = TimeT + Time.deltaTime;
		int timeT2 = (int)TimeT;


		// Samples at most once per whole second, and only while a direction is on. tempo does not
		// advance while stopped, so after a pause from second 5 to second 9 the first moving step
		// samples at once because 9 >= 5 + 1.
		if (avantiOn == true || indietroOn == true) {
			if (timeT2 >= tempo + 1) {
				AggiornaDistanza ();
				tempo = timeT2;
			}
		}

		if (avantiOn == true || indietroOn == true) {
			// The opening line fades only while moving, between 10 and 13 s. Each fixed step takes
			// 0.01 off alpha, so 100 steps empty a fully opaque text.
			if (testoIniziale.color.a > 0 && TimeT > 10 && TimeT < 13) {
				testoIniziale.color = new Color (testoIniziale.color.r, testoIniziale.color.g, testoIniziale.color.b, testoIniziale.color.a - 0.01f);
			}
		}

		// Three-minute sessions run their own copy of this schedule with different wording; the
		// blocks below serve the ten- and thirty-minute sessions.
		ScritteTreMin ();

		// Pattern: a one-second window shows a new line at full alpha, then a three-second window
		// fades it. For example, a line appears at 13–14 s and fades at 23–26 s, and the next
		// appears at 26–27 s. Bounds are strict, so a step landing exactly on a bound falls
		// outside the window.
		if (TimeT > 13 && TimeT < 14) {
			if (GameManager.instance.dieciMin == true || GameManager.instance.trentaMin == true) {
				testoIniziale.color = new Color (testoIniziale.color.r, testoIniziale.color.g, testoIniziale.color.b, 1);
				testoIniziale.text = "Now relax, concentrate on your spiritual eye that is between your eyebrows and slowly decrease the rithm of your breath.";
			}
		}
		if (GameManager.instance.dieciMin == true || GameManager.instance.trentaMin == true) {
			if (TimeT > 23 && TimeT < 26) {
				testoIniziale.color = new Color (testoIniziale.color.r, testoIniziale.color.g, testoIniziale.color.b, testoIniziale.color.a - 0.01f);
			}
		}
		if (TimeT > 26 && TimeT < 27) {
			if (GameManager.instance.dieciMin == true || GameManager.instance.trentaMin == true) {
				testoIniziale.color = new Color (testoIniziale.color.r, testoIniziale.color.g, testoIniziale.color.b, 1);
				testoIniziale.text = "Keep your eyes on the bright star in the center of the screen, that is the represetation of your third eye that is slowly appearing";
			}
		}
		if (GameManager.instance.dieciMin == true || GameManager.instance.trentaMin == true) {
			if (TimeT > 37 && TimeT < 40) {
				testoIniziale.color = new Color (testoIniziale.color.r, testoIniziale.color.g, testoIniziale.color.b, testoIniziale.color.a - 0.01f);
			}
		}
		if (TimeT > 46 && TimeT < 47) {
			if (GameManager.instance.dieciMin == true || GameManager.instance.trentaMin == true) {
				testoIniziale.color = new Color (testoIniziale.color.r, testoIniziale.color.g, testoIniziale.color.b, 1);
				testoIniziale.text = "If there is something you want to realize or obtain visualize it in the point at the center or your eyebrows and keep it there";
			}
		}
		if (GameManager.instance.dieciMin == true || GameManager.instance.trentaMin == true) {
			if (TimeT > 57 && TimeT < 60) {
				testoIniziale.color = new Color (testoIniziale.color.r, testoIniziale.color.g, testoIniziale.color.b, testoIniziale.color.a - 0.01f);
			}
		}
		if (TimeT > 67 && TimeT < 68) {
			if (GameManager.instance.dieciMin == true || GameManager.instance.trentaMin == true) {
				testoIniziale.color = new Color (testoIniziale.color.r, testoIniziale.color.g, testoIniziale.color.b, 1);
				testoIniziale.text = "You can choose whether to keep your eyes open or closed, but keep visualizing your target in the center of your spiritual eye";
			}
		}
		if (GameManager.instance.dieciMin == true || GameManager.instance.trentaMin == true) {
			if (TimeT > 78 && TimeT < 81) {
				testoIniziale.color = new Color (testoIniziale.color.r, testoIniziale.color.g, testoIniziale.color.b, testoIniziale.color.a - 0.01f);
			}
		}
		if (TimeT > 88 && TimeT < 89) {
			if (GameManager.instance.dieciMin == true || GameManager.instance.trentaMin == true) {
				testoIniziale.color = new Color (testoIniziale.color.r, testoIniziale.color.g, testoIniziale.color.b, 1);
				testoIniziale.text = "When you will hear a music open your eyes and stare at the 3d Third Eye at the center of the screen, giving more and more power to your mental image";
			}
		}
		if (GameManager.instance.dieciMin == true || GameManager.instance.trentaMin == true) {
			if (TimeT > 99 && TimeT < 102) {
				testoIniziale.color = new Color (testoIniziale.color.r, testoIniziale.color.g, testoIniziale.color.b, testoIniziale.color.a - 0.01f);
			}
		}
		if (TimeT > 109 && TimeT < 110) {
			if (GameManager.instance.dieciMin == true || GameManager.instance.trentaMin == true) {
				testoIniziale.color = new Color (testoIniziale.color.r, testoIniziale.color.g, testoIniziale.color.b, 1);
				testoIniziale.text = "Now concentrate.... and enjoy!";
			}
		}
		if (GameManager.instance.dieciMin == true || GameManager.instance.trentaMin == true) {
			if (TimeT > 116 && TimeT < 119) {
				testoIniziale.color = new Color (testoIniziale.color.r, testoIniziale.color.g, testoIniziale.color.b, testoIniziale.color.a - 0.01f);
			}
		}

		// GetKey stays true for every step the key is held, so holding A changes speed by 0.1 per
		// fixed step, not per press. From a stop, A only sets the flag, and the next held step
		// adds the first 0.1.
		if (Input.GetKey (KeyCode.A)) {
			if (avantiOn == false && indietroOn == false) {
				avantiOn = true;
			} else if (indietroOn == true) {
				// Forward while moving back brakes; reaching zero stops both flags instead of
				// reversing direction.
				speed2 = speed2 - 0.1f;
				if (speed2 <= 0f) {
					speed2 = 0f;
					indietroOn = false;
					avantiOn = false;
				}
			} else if (avantiOn == true) {
				speed2 = speed2 + 0.1f;
			}
		}

		// Mirrors the A key: S starts backward from a stop, brakes forward motion and speeds up
		// backward motion.
		if (Input.GetKey (KeyCode.S)) {
			if (indietroOn == false && avantiOn == false) {
				indietroOn = true;
			} else if (avantiOn == true) {
				speed2 = speed2 - 0.1f;
				if (speed2 <= 0f) {
					speed2 = 0f;
					indietroOn = false;
					avantiOn = false;
				}
			} else if (indietroOn == true) {
				speed2 = speed2 + 0.1f;
			}
		}
		
		// The arrow keys move along local x and y at the fixed speed, whatever speed2 and the
		// flags are.
		if (Input.GetKey (KeyCode.RightArrow)) { 
			transform.Translate (new Vector3(speed*Time.deltaTime, 0f, 0f));
		}
		
		if (Input.GetKey (KeyCode.LeftArrow)) { 
			transform.Translate (new Vector3(-speed*Time.deltaTime, 0f, 0f));
		}
		
		if (Input.GetKey (KeyCode.DownArrow)) { 
			transform.Translate (new Vector3(0f, -speed*Time.deltaTime, 0f));
		}
		
		if (Input.GetKey (KeyCode.UpArrow)) { 
			transform.Translate (new Vector3(0f, speed*Time.deltaTime, 0f));
		}
		
		// The flags choose the sign of a local z move scaled by speed2 and the step length.
		if (avantiOn == true) {
			transform.Translate (new Vector3 (0f, 0f, speed2 * Time.deltaTime));
		}
		
		if (indietroOn == true) {
			transform.Translate (new Vector3 (0f, 0f, -speed2 * Time.deltaTime));
		}
		
		// Comparing squared length skips the square root: 0.1 squared units means within about
		// 0.32 units of the tagged object, counting all three axes. Arrival also puts back the
		// system sleep timeout.
		if ((transform.position - GameObject.FindGameObjectWithTag("Occhio").transform.position).sqrMagnitude <= 0.1f){
			SceneManager.LoadScene (0);
			Screen.sleepTimeout = SleepTimeout.SystemSetting;
		}

		if (Input.GetKey (KeyCode.D)) {
			// D stops at once and zeroes speed, so any later start begins again from zero.
			speed2 = 0f;
			indietroOn = false;
			avantiOn = false;
		}

		// Runs after all input and movement, so the label reflects this step's final state.
		AggiornaScritta ();

	}

	/// <summary>
	/// Unlike holding A, a tap from a stop both sets forward and adds 0.1, so one tap starts motion
	/// at 0.1.
	/// </summary>
	public void BottoneAvanti(){
		if(avantiOn == false && indietroOn == false) {
			avantiOn = true;
			speed2 = speed2 + 0.1f;
		} else if (indietroOn == true) {
			speed2 = speed2 - 0.1f;
			if (speed2 <= 0f) {
				speed2 = 0f;
				indietroOn = false;
				avantiOn = false;
			}
		} else if (avantiOn == true) {
			speed2 = speed2 + 0.1f;
		}
	}

	/// <summary>
	/// Mirrors BottoneAvanti for backward motion: a tap from a stop starts backward at 0.1, and a
	/// tap while moving forward brakes.
	/// </summary>
	public void BottoneIndietro(){
		if(indietroOn == false && avantiOn == false) {
			indietroOn = true;
			speed2 = speed2 + 0.1f;
		} else if (avantiOn == true) {
			speed2 = speed2 - 0.1f;
			if (speed2 <= 0f) {
				speed2 = 0f;
				indietroOn = false;
				avantiOn = false;
			}
		} else if (indietroOn == true) {
			speed2 = speed2 + 0.1f;
		}
	}

	void AggiornaScritta () {
		if (avantiOn == true) {
			direzione = "Forward";
		}
		if (indietroOn == true) {
			direzione = "Back";
		}
		if (avantiOn == false && indietroOn == false) {
			direzione = "Stopped";
		}
		// A speed2 of zero overrides the flags. For example, A from a stop sets avantiOn while
		// speed2 is still 0, and the label reads Stopped until the next increment.
		if (speed2 == 0f) {
			direzione = "Stopped";
		}
		// Repeated 0.1 steps are not exact in float, so the label shows a two-decimal rounding;
		// the checks on speed2 itself still see the raw value.
		float speed3 = (float)System.Math.Round (speed2, 2);
		testoVelocity.text = "Direction: " + direzione + " - Velocity:  " + speed3;
		// While speed is zero, this overwrites the seconds label with "_" on every fixed step,
		// whatever PrendiDistanza2 last wrote.
		if (speed3 == 0f){
			testoSecondi.text = "_";
		}
	}

	/// <summary>
	/// Uses the same time windows as the ten- and thirty-minute lines in FixedUpdate, but only when
	/// treMin is set.
	/// </summary>
	void ScritteTreMin () {
		if (TimeT > 13 && TimeT < 14) {
			if (GameManager.instance.treMin == true) {
				testoIniziale.color = new Color (testoIniziale.color.r, testoIniziale.color.g, testoIniziale.color.b, 1);
				testoIniziale.text = "Now relax, concentrate on your spiritual eye that is between your eyebrows and slowly decrease the rithm of your breath.";
			}
		}
		if (GameManager.instance.treMin == true) {
			if (TimeT > 23 && TimeT < 26) {
				testoIniziale.color = new Color (testoIniziale.color.r, testoIniziale.color.g, testoIniziale.color.b, testoIniziale.color.a - 0.01f);
			}
		}
		if (TimeT > 26 && TimeT < 27) {
			if (GameManager.instance.treMin == true) {
				testoIniziale.color = new Color (testoIniziale.color.r, testoIniziale.color.g, testoIniziale.color.b, 1);
				testoIniziale.text = "Keep your eyes on the bright star in the center of the screen, that is the represetation of your third eye that is slowly appearing";
			}
		}
		if (GameManager.instance.treMin == true) {
			if (TimeT > 37 && TimeT < 40) {
				testoIniziale.color = new Color (testoIniziale.color.r, testoIniziale.color.g, testoIniziale.color.b, testoIniziale.color.a - 0.01f);
			}
		}
		if (TimeT > 46 && TimeT < 47) {
			if (GameManager.instance.treMin == true) {
				testoIniziale.color = new Color (testoIniziale.color.r, testoIniziale.color.g, testoIniziale.color.b, 1);
				testoIniziale.text = "If there is something you want to realize or obtain visualize it in the point at the center or your eyebrows and keep it there";
			}
		}
		if (GameManager.instance.treMin == true) {
			if (TimeT > 57 && TimeT < 60) {
				testoIniziale.color = new Color (testoIniziale.color.r, testoIniziale.color.g, testoIniziale.color.b, testoIniziale.color.a - 0.01f);
			}
		}
		if (TimeT > 67 && TimeT < 68) {
			if (GameManager.instance.treMin == true) {
				testoIniziale.color = new Color (testoIniziale.color.r, testoIniziale.color.g, testoIniziale.color.b, 1);
				testoIniziale.text = "Keep visualizing your target in the center of your spiritual eye";
			}
		}
		if (GameManager.instance.treMin == true) {
			if (TimeT > 78 && TimeT < 81) {
				testoIniziale.color = new Color (testoIniziale.color.r, testoIniziale.color.g, testoIniziale.color.b, testoIniziale.color.a - 0.01f);
			}
		}
		if (TimeT > 88 && TimeT < 89) {
			if (GameManager.instance.treMin == true) {
				testoIniziale.color = new Color (testoIniziale.color.r, testoIniziale.color.g, testoIniziale.color.b, 1);
				testoIniziale.text = "Stare at the 3d Third Eye at the center of the screen, giving more and more power to your mental image";
			}
		}
		if (GameManager.instance.treMin == true) {
			if (TimeT > 99 && TimeT < 102) {
				testoIniziale.color = new Color (testoIniziale.color.r, testoIniziale.color.g, testoIniziale.color.b, testoIniziale.color.a - 0.01f);
			}
		}
		if (TimeT > 109 && TimeT < 110) {
			if (GameManager.instance.treMin == true) {
				testoIniziale.color = new Color (testoIniziale.color.r, testoIniziale.color.g, testoIniziale.color.b, 1);
				testoIniziale.text = "Keep concentrating.... and enjoy!";
			}
		}
		if (GameManager.instance.treMin == true) {
			if (TimeT > 116 && TimeT < 119) {
				testoIniziale.color = new Color (testoIniziale.color.r, testoIniziale.color.g, testoIniziale.color.b, testoIniziale.color.a - 0.01f);
			}
		}
	}
}
