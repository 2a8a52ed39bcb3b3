/*
 * Runs a timed level with the player's truck. On enable it reads the audio object and active car
 * from the LevelHandler and switches on the assigned truck. Each frame it counts lvlTimer down and
 * shows it as minutes and seconds. When no whole second is left, it marks the mission as failed on
 * the ScoreScript and disables itself.
 */
using UnityEngine;

public class Level6 : MonoBehaviour
{
	
		public GameObject myTruck;
		GameObject A_AudioSource;
		GameObject objFinder, activeTruck;
		LevelHandler lvlHandlerObj;
		VehicleControl v_obj;
		public UnityEngine.UI.Text my_timer_text;
		public float lvlTimer;
		ScoreScript scoreObj;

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
				// These are the seconds left over after whole minutes; under 10 a zero is added,
				// so 65.2 seconds shows 01:05.
				int seconds = (int)lvlTimer % 60;
				if (temp > 0) {
						if (seconds < 10) {
		
								my_timer_text.text = "0" + minutes.ToString () + ":0" + seconds.ToString ();
						} else {
				
								my_timer_text.text = "0" + minutes.ToString () + ":" + seconds.ToString ();
						}
						// Turns red at 11 whole seconds and below; nothing shown here sets the
						// color back.
						if (temp <= 11) {
								my_timer_text.color = Color.red;
						}
			
				} else {
						scoreObj.isMissionFailed = true;
						// Disabling the component stops Update, so the failure flag is written
						// only once.
						GetComponent<Level6> ().enabled = false;
				}
		
		}

		void myCarEnabler ()
		{
				myTruck.SetActive (true);
				activeTruck = myTruck;
		}
}
