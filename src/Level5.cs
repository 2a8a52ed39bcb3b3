/*
 * On enable, looks up the LevelHandler, shows the nitro button it holds, stores its audio object
 * and then turns on the opponent car that was assigned to this level.
 */
using UnityEngine;

public class Level5 : MonoBehaviour
{
		
		public GameObject oppenentCar;
		GameObject A_AudioSource;
		GameObject objFinder;
		LevelHandler lvlHandlerObj;
		GameObject nitroButton;

// Use this for initialization
		void Start ()
		{
		
		}
		
		void OnEnable ()
		{
				objFinder = GameObject.Find ("LevelHandler");
				lvlHandlerObj = objFinder.GetComponent<LevelHandler> ();
				nitroButton = lvlHandlerObj.btnNitro;
				A_AudioSource = lvlHandlerObj.myAudioSource;
				nitroButton.SetActive (true);
			
				OpponentCarEnabler ();
		}
		
		// Update is called once per frame
		void Update ()
		{
		
		}
		
		void OpponentCarEnabler ()
		{
				oppenentCar.SetActive (true);
		}
		
}
