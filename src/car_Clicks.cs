/*
 * Each car button passes itself to Click, which parses the button's name as the car index and
 * stores it in Tournament_car_Selection. It then shows the loading text and loads the next scene
 * in build order.
 */
using UnityEngine;

public class car_Clicks : MonoBehaviour
{
		GameObject lvlHandler;
		UnityEngine.UI.Text loadingText;
		// Use this for initialization
		void Start ()
		{
				lvlHandler = GameObject.Find ("Handler");
				loadingText = lvlHandler.GetComponent <Tournament_car_Selection> ().loadingText;
		}
	
		// Update is called once per frame
		void Update ()
		{
	
		}

		public void Click (GameObject me)
		{
				// int.Parse throws a FormatException if the name is not a whole number.
				int numb = int.Parse (me.name);
				Debug.Log (numb);

				Tournament_car_Selection.Selected_Car_Num = numb;

				loadingText.gameObject.SetActive (true);
				LoadNextLevel ();
		}

		void LoadNextLevel ()
		{
				Application.LoadLevel (Application.loadedLevel + 1);
		}

	
}
