/*
 * On enable, takes the mode-3 enemy list from the LevelHandler and shows the nitro button. It then
 * switches on the car whose index was picked on the selection screen and puts enemies 1 to 3 at
 * the first three tournament positions.
 */
using UnityEngine;

public class Level11 : MonoBehaviour
{
	
		public GameObject[] allTornaPos;
		public GameObject[] oppenentCars;
		GameObject A_AudioSource;
		GameObject objFinder;
		LevelHandler lvlHandlerObj;
		GameObject nitroButton;
		int x;
		int[] arr = new int[ 3 ];
// Use this for initialization
		void Start ()
		{
	
		}

		void OnEnable ()
		{
				objFinder = GameObject.Find ("LevelHandler");
				lvlHandlerObj = objFinder.GetComponent<LevelHandler> ();
				nitroButton = lvlHandlerObj.btnNitro;
				oppenentCars = lvlHandlerObj.allEnemyVehiclesForMode3;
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
				// Selected_Car_Num is a static that Tournament_car_Selection sets, so the choice
				// carries over from the earlier scene.
				oppenentCars [Tournament_car_Selection.Selected_Car_Num].SetActive (true);
				foreach (GameObject Go in oppenentCars) {
						// x is a field counted up once per element; only 1, 2 and 3 pass, so enemy
						// 1 goes to position 0, enemy 2 to position 1 and enemy 3 to position 2.
						x++;
						if (x < 4) {
								oppenentCars [x].SetActive (true);
								oppenentCars [x].transform.position = allTornaPos [x - 1].transform.position;
						}
				}
		}
}
