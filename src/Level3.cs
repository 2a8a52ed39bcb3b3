/*
 * On enable, finds the LevelHandler, keeps a reference to its audio object and switches on the
 * single opponent car set in the Inspector.
 */
using UnityEngine;

public class Level3 : MonoBehaviour
{
		
		public GameObject oppenentCar;
		GameObject A_AudioSource;
		GameObject objFinder;
		LevelHandler lvlHandlerObj;
// Use this for initialization
		void Start ()
		{
		
		}
		
		void OnEnable ()
		{
				objFinder = GameObject.Find ("LevelHandler");
				lvlHandlerObj = objFinder.GetComponent<LevelHandler> ();

				A_AudioSource = lvlHandlerObj.myAudioSource;
			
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
