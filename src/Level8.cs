/*
 * Runs a timed level with the player's cop car. OnEnable finds the LevelHandler and its
 * ScoreScript, stores the audio object and active car, and activates the cop car. Update takes the
 * frame time off lvlTimer and prints the rest as a clock. When the whole seconds run out, it sets
 * isMissionFailed and disables itself.
 */
using UnityEngine;

public class Level8 : MonoBehaviour
{

		public GameObject my_Cop_Car;
		GameObject A_AudioSource;
		GameObject objFinder, activeTruck;
		LevelHandler lvlHandlerObj;
		ScoreScript scoreObj;
		VehicleControl v_obj;
		public UnityEngine.UI.Text my_timer_text;
		public float lvlTimer;
// Use this for initialization
		void Start ()
		{
	
		}

		void OnEnable ()
		{
				objFinder = GameObject.Find ("LevelHandler");
				lvlHandlerObj = objFinder.GetComponent<LevelHandler> ();
				scoreObj = objFinder.GetComponent<ScoreScript> ();
				A_AudioSource = lvlHandlerObj.myAudioSource;
				activeTruck = lvlHandlerObj.myActiveCar;
			
				myCarEnabler ();
		}
	
		// Update is called once per frame
		void Update ()
		{
				lvlTimer -= Time.deltaTime;
				int minutes = (int)lvlTimer / 60;
				int temp = (int)lvlTimer;
				// Truncated seconds modulo 60: 59.9 seconds gives 0 minutes and 59 seconds, shown
				// as 00:59.
				int seconds = (int)lvlTimer % 60;
				if (temp > 0) {
						if (seconds < 10) {
								
								my_timer_text.text = "0" + minutes.ToString () + ":0" + seconds.ToString ();
						} else {
								
								my_timer_text.text = "0" + minutes.ToString () + ":" + seconds.ToString ();
						}
						// From 11 whole seconds down the clock text is red, and it stays red.
						if (temp <= 11) {
								my_timer_text.color = Color.red;
						}
					
				} else {
						// Only reached when (int)lvlTimer is 0 or less, that is, under one second
						// left.
						scoreObj.isMissionFailed = true;
						GetComponent<Level8> ().enabled = false;
				}
		
		}

		void myCarEnabler ()
		{
				my_Cop_Car.SetActive (true);
				activeTruck = my_Cop_Car;
		}
	
}
