// Does the engine's part, as Unity would: builds each scene, adds the game's scripts, sets their
// fields as the editor would, and runs frames. Everything printed is computed by the scripts.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// The object is deactivated before any script is added, so its scripts get no OnEnable until
	/// the object is activated, after their fields are set.
	/// </summary>
	static GameObject Inactive (string name)
	{
		GameObject inactive = new GameObject (name);
		inactive.SetActive (false);
		return inactive;
	}

	static string Format (Color c)
	{
		// Three decimals per channel: for example, the swatch colour (0, 0.5, 0, 1) prints as
		// RGBA(0.000, 0.500, 0.000, 1.000).
		return string.Format ("RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", c.r, c.g, c.b, c.a);
	}

	public static void Main ()
	{
		Console.WriteLine ("-- The car selection screen, scene 1");
		// Sets loadedLevel to 1 and empties the scene of every object not kept by
		// DontDestroyOnLoad, so the screen is built from nothing.
		Application.LoadLevel (1);
		GameObject listener = new GameObject ("Listener");
		listener.AddComponent<AudioSource> ();
		GameObject handler = Inactive ("Handler");
		SoundPlayerScript sounds = handler.AddComponent<SoundPlayerScript> ();
		sounds.listnerr = listener;
		sounds.buttonSound = new AudioClip { name = "button" };
		Tournament_car_Selection screen = handler.AddComponent<Tournament_car_Selection> ();
		screen.floor = new GameObject ("Floor");
		screen.floor.AddComponent<Animation> ();
		screen.ColorPanel = new GameObject ("ColorPanel");
		screen.ColorPanel.AddComponent<Animation> ();
		screen.OriginalButton = new GameObject ("original");
		screen.OriginalButton.AddComponent<Image> ();
		screen.loadingText = Inactive ("Loading").AddComponent<Text> ();
		Color[] paints = { new Color (1, 1, 1, 1), new Color (0, 0, 1, 1), new Color (0, 0.5f, 0, 1) };
		screen.allCars = new GameObject[paints.Length];
		for (int i = 0; i < paints.Length; i++) {
			screen.allCars [i] = Inactive (i.ToString ());
			Material paint = screen.allCars [i].AddComponent<MeshRenderer> ().material;
			paint.color = paints [i];
			// The paint goes into both "_Color" and "_ReflectColor" of the same material.
			paint.SetColor ("_ReflectColor", paints [i]);
		}
		screen.allCars [0].SetActive (true);
		handler.SetActive (true);
		// The first frame runs Start and then Update for each enabled behaviour on an active
		// object.
		Engine.Step (1 / 30f);

		Console.WriteLine ("RightArrow");
		screen.RightArrow ();
		Console.WriteLine ("swatch Red");
		screen.buttonColor (new GameObject ("Red"));
		GameObject shown = screen.allCars [Tournament_car_Selection.Selected_Car_Num];
		Console.WriteLine ("shown car: " + shown.name + ", colour " + Format (shown.GetComponentInChildren<MeshRenderer> ().material.color));
		Console.WriteLine ("BtnRace");
		screen.BtnRace ();
		// GetInt reads 0 for a key that was never set.
		Console.WriteLine ("SelectedLevel: " + PlayerPrefs.GetInt ("SelectedLevel") + ", scene loaded: " + Application.loadedLevel);

		Console.WriteLine ("-- A timed level");
		GameObject levelHandler = new GameObject ("LevelHandler");
		GameObject nitro = Inactive ("Nitro");
		// The handler object is active and named "LevelHandler", so GameObject.Find can reach it.
		// The nitro button starts hidden.
		levelHandler.AddComponent<LevelHandler> ().btnNitro = nitro;
		ScoreScript score = levelHandler.AddComponent<ScoreScript> ();
		GameObject levelObject = Inactive ("Level9");
		Level9 level = levelObject.AddComponent<Level9> ();
		level.my_Monster_truck = Inactive ("Monster truck");
		level.my_timer_text = new GameObject ("Timer").AddComponent<Text> ();
		level.lvlTimer = 13.5f;
		levelObject.SetActive (true);
		Console.WriteLine ("monster truck shown: " + level.my_Monster_truck.activeSelf + ", nitro shown: " + nitro.activeSelf);
		// Each pass advances the clock one second and prints the timer until ScoreScript reports
		// failure. Equals on the Color struct compares all four channels with (1, 0, 0, 1).
		for (Engine.Step (1f); !score.isMissionFailed; Engine.Step (1f))
			Console.WriteLine ("timer " + level.my_timer_text.text + (level.my_timer_text.color.Equals (Color.red) ? " (red)" : ""));
		Console.WriteLine ("mission failed");
	}
}
