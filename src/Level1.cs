/*
 * On enable, finds the LevelHandler object, takes its opponent car list and audio object, and
 * switches on one opponent car chosen at random.
 */
using UnityEngine;

public class Level1 : MonoBehaviour
{
	

		GameObject[] oppenentCars;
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
				oppenentCars = lvlHandlerObj.allOpponentCars;
				A_AudioSource = lvlHandlerObj.myAudioSource;
				OpponentCarEnabler ();
		}
	
		// Update is called once per frame
		void Update ()
		{
	
		}

		void OpponentCarEnabler ()
		{
				// The int form of Random.Range excludes its upper bound, so any index from 0 to
				// Length-1 can come up; an empty array throws.
				oppenentCars [Random.Range (0, oppenentCars.Length)].SetActive (true);
		}
}
