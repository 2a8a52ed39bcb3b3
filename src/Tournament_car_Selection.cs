/*
 * Drives a car selection screen. The right arrow steps through allCars and shows one at a time,
 * the color buttons recolor the shown car's material, and the race button stores a level number
 * and loads scene 0. The chosen index and colors sit in static fields so they outlive the scene
 * change. Level11 reads Selected_Car_Num and car_Clicks writes it.
 */
using UnityEngine;
using Facebook.MiniJSON;

public class Tournament_car_Selection : MonoBehaviour
{
		public GameObject[] allCars;
		/// <summary>
		/// Static, so the last index picked stays set across scene loads.
		/// </summary>
		public static int Selected_Car_Num = 0;
		public UnityEngine.UI.Text loadingText;
		public GameObject OriginalButton, ColorPanel;
		public bool isCarChanged;
		public GameObject floor;
		private SoundPlayerScript soundObj;
		public string android_Intersertial_id, ios_Intersertial_id;

		public Color originalCarColor, originalReflection;
		/// <summary>
		/// Static copies of the colors last applied, kept across scene loads.
		/// </summary>
		public static Color selectedCarColor, selectedReflectionColor;
		public Color yellowCol = Color.yellow;
		private bool isColorPanelApprear;
		// Use this for initialization
		void Start ()
		{
				// The color panel starts hidden, so the first press of btnColor plays the show
				// animation.
				isColorPanelApprear = false;
				floor.GetComponent <Animation> ().Play ("anim_gg");
				soundObj = GetComponent <SoundPlayerScript> ();
		
				AdMob.requestInterstital (android_Intersertial_id, ios_Intersertial_id);
				// Captures the shown car's base color and _ReflectColor so the original button can
				// restore them; the car needs a MeshRenderer child whose material has
				// _ReflectColor.
				originalCarColor = allCars [Selected_Car_Num].GetComponentInChildren <MeshRenderer> ().material.color;
				originalReflection = allCars [Selected_Car_Num].GetComponentInChildren <MeshRenderer> ().material.GetColor ("_ReflectColor");
				selectedCarColor = originalCarColor;
				selectedReflectionColor = originalReflection;
				OriginalButton.GetComponent <UnityEngine.UI.Image> ().color = originalCarColor;
		}
	
		// Update is called once per frame
		void Update ()
		{
				if (Input.GetKeyDown (KeyCode.Escape)) {
						soundObj.PlayButtonClickSound ();
						// Escape goes back one scene in build order.
						Application.LoadLevel (Application.loadedLevel - 1);
				}
		}

		public void LeftArrow ()
		{
				// Only sets a flag; no car is switched here.
				isCarChanged = true;
		}

		public void RightArrow ()
		{
				soundObj.PlayButtonClickSound ();
				floor.GetComponent <Animation> ().Play ("anim_gg");


				allCars [Selected_Car_Num].SetActive (false);
				Selected_Car_Num++;
				// Wraps round: with five cars, index 4 steps to 5, and the modulo turns that into
				// 0.
				Selected_Car_Num %= allCars.Length;
				print (Selected_Car_Num);
				allCars [Selected_Car_Num].SetActive (true);


				// Cars named 4 or 5 keep the colors captured for the car shown before them.
				if (allCars [Selected_Car_Num].name != "4" && allCars [Selected_Car_Num].name != "5") {
						originalCarColor = allCars [Selected_Car_Num].GetComponentInChildren <MeshRenderer> ().material.color;
						originalReflection = allCars [Selected_Car_Num].GetComponentInChildren <MeshRenderer> ().material.GetColor ("_ReflectColor");
						selectedCarColor = originalCarColor;
						selectedReflectionColor = originalReflection;
						OriginalButton.GetComponent <UnityEngine.UI.Image> ().color = originalCarColor;
				}
				// Car indexes 3 and 4 hide the color panel. This test checks indexes, while the
				// one above checks names.
				if (Selected_Car_Num == 3 || Selected_Car_Num == 4) {
						ColorPanel.SetActive (false);
				} else {
						ColorPanel.SetActive (true);
				}
		}

		public void btnColor ()
		{
				if (isColorPanelApprear) {
						ColorPanel.GetComponent <Animation> ().Play ("anim_colorPanelDown");
				} else {
						ColorPanel.GetComponent <Animation> ().Play ("anim_colorPanel");
				}
				// Flipping the flag after each press makes the panel alternate between its show
				// and hide animations.
				isColorPanelApprear = !isColorPanelApprear;
		}

		public void BtnRace ()
		{
				soundObj.PlayButtonClickSound ();
				AdMob.displayInterstital ();


				// Stores the level as car index plus 13, so car 2 gives SelectedLevel 15.
				PlayerPrefs.SetInt ("SelectedLevel", Selected_Car_Num + 13);
				loadingText.gameObject.SetActive (true);
				LoadNextLevel ();
		}

		void LoadNextLevel ()
		{
				Application.LoadLevel (0);
		}

		public void buttonColor (GameObject g)
		{
				// Matches the pressed button's name exactly, case included; a name that matches
				// none leaves the car as it is.
				if (g.name == "Zinc") {
						allCars [Selected_Car_Num].GetComponentInChildren <MeshRenderer> ().material.color = new Color32 (40, 96, 84, 255);
						allCars [Selected_Car_Num].GetComponentInChildren <MeshRenderer> ().material.SetColor ("_ReflectColor", new Color32 (68, 88, 77, 128));
						// The static copies are updated with the material, so later scenes see the
						// same colors.
						selectedCarColor = new Color32 (40, 96, 84, 255);
						selectedReflectionColor = new Color32 (68, 88, 77, 128);
				} else if (g.name == "Orange") {
						allCars [Selected_Car_Num].GetComponentInChildren <MeshRenderer> ().material.color = new Color32 (255, 91, 1, 255);
						allCars [Selected_Car_Num].GetComponentInChildren <MeshRenderer> ().material.SetColor ("_ReflectColor", new Color32 (242, 98, 20, 255));
						selectedCarColor = new Color32 (255, 91, 1, 255);
						selectedReflectionColor = new Color32 (242, 98, 20, 255);
				} else if (g.name == "yellow") {
						allCars [Selected_Car_Num].GetComponentInChildren <MeshRenderer> ().material.color = yellowCol;
						allCars [Selected_Car_Num].GetComponentInChildren <MeshRenderer> ().material.SetColor ("_ReflectColor", yellowCol);
						selectedCarColor = yellowCol;
						selectedReflectionColor = yellowCol;
				} else if (g.name == "Red") {
						allCars [Selected_Car_Num].GetComponentInChildren <MeshRenderer> ().material.color = new Color32 (158, 24, 24, 255);
						allCars [Selected_Car_Num].GetComponentInChildren <MeshRenderer> ().material.SetColor ("_ReflectColor", new Color32 (139, 0, 0, 128));
						selectedCarColor = new Color32 (158, 24, 24, 255);
						selectedReflectionColor = new Color32 (139, 0, 0, 128);
				} else if (g.name == "original") {
						print ("CC");
						// Restores the colors captured in Start or at the last RightArrow step.
						allCars [Selected_Car_Num].GetComponentInChildren <MeshRenderer> ().material.color = originalCarColor;
						allCars [Selected_Car_Num].GetComponentInChildren <MeshRenderer> ().material.SetColor ("_ReflectColor", originalReflection);
						selectedCarColor = originalCarColor;
						selectedReflectionColor = originalReflection;
				}
		}
}
