/*
 * Runs a timed level. On enable it reads the nitro button, audio object and active car from the
 * LevelHandler component, shows the nitro button and switches on the assigned monster truck. Each
 * frame it then counts lvlTimer down and draws it as a clock. When the whole seconds reach zero,
 * it sets the mission-failed flag on the ScoreScript on that same object and disables itself.
 */
using UnityEngine;

public class Level10 : MonoBehaviour
{

		public GameObject my_Monster_truck;
		GameObject A_AudioSource;
		GameObject objFinder, activeTruck;
		GameObject nitroButton;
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
				nitroButton = lvlHandlerObj.btnNitro;
				nitroButton.SetActive (true);
				A_AudioSource = lvlHandlerObj.myAudioSource;
				activeTruck = lvlHandlerObj.myActiveCar;
			
				myCarEnabler ();
		}
	
		// Update is called once per frame
		void Update ()
		{
				lvlTimer -= Time.deltaTime;
				// The cast binds before the division, so 75.4 seconds gives minutes 1 and seconds
				// 15, shown as 01:15.
				int minutes = (int)lvlTimer / 60;
				int temp = (int)lvlTimer;
				int seconds = (int)lvlTimer % 60;
				if (temp > 0) {
						if (seconds < 10) {
		
								my_timer_text.text = "0" + minutes.ToString () + ":0" + seconds.ToString ();
						} else {
				
								my_timer_text.text = "0" + minutes.ToString () + ":" + seconds.ToString ();
						}
						if (temp <= 11) {
								my_timer_text.color = Color.red;
						}
			
				} else {
						scoreObj.isMissionFailed = true;
						GetComponent<Level10> ().enabled = false;
				}
		
		}

		void myCarEnabler ()
		{
				my_Monster_truck.SetActive (true);
				activeTruck = my_Monster_truck;
		}

	
}
