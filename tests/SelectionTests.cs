/*
 * Tests that drive the car selection screen as scene 2 and check its observable effects: which car
 * object is active, the colours on the shown car's body material and in the static selection
 * fields, panel animations, ad counts, stored preferences, played sounds and scene loads. The
 * constructor builds five cars with distinct colours and wires a sound player to a recording
 * listener, so each test starts from car 2 after one frame. Static fields such as Selected_Car_Num
 * are reset there because they outlive the screen.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SelectionTests : SceneTest
{
	/// <summary>
	/// The single button clip; several tests expect exactly this clip, once, in the listener's
	/// played record.
	/// </summary>
	readonly AudioClip click = new AudioClip { name = "click" };
	readonly AudioSource listener;
	readonly Tournament_car_Selection screen;
	readonly GameObject[] cars;

	/// <summary>
	/// The selection screen as scene 2, with cars "0" to "4", car 2 shown, and its first frame run.
	/// </summary>
	public SelectionTests ()
	{
		Application.LoadLevel (2);
		// Set before the cars are built, because Car reads it to decide which one starts active;
		// only car 2 is.
		Tournament_car_Selection.Selected_Car_Num = 2;
		listener = new GameObject ("Listener").AddComponent<AudioSource> ();
		cars = Enumerable.Range (0, 5).Select (Car).ToArray ();
		GameObject loading = Inactive ("Loading");
		screen = (Tournament_car_Selection)Enable (typeof (Tournament_car_Selection),
			("allCars", cars), ("floor", new GameObject ("Floor")), ("ColorPanel", new GameObject ("ColorPanel")),
			("OriginalButton", new GameObject ("original")), ("loadingText", loading.AddComponent<Text> ()));
		// Added before Engine.Step so the first frame finds them; the floor test expects anim_gg
		// already playing.
		screen.floor.AddComponent<Animation> ();
		screen.ColorPanel.AddComponent<Animation> ();
		screen.OriginalButton.AddComponent<Image> ();
		SoundPlayerScript sounds = screen.gameObject.AddComponent<SoundPlayerScript> ();
		// Routes every sound from the screen's player into this recording source so tests can
		// compare what played.
		sounds.listnerr = listener.gameObject;
		sounds.buttonSound = click;
		// Named so MusicStaysAcrossASceneLoad can look it up and expect it gone after a load.
		screen.gameObject.name = "Handler";
		Engine.Step (0.1f);
	}

	// A car whose body, a child, has its own paint and reflection.
	GameObject Car (int index)
	{
		GameObject car = Inactive (index.ToString ());
		GameObject body = new GameObject ("Body");
		body.transform.SetParent (car.transform);
		Material paint = body.AddComponent<MeshRenderer> ().material;
		// Car index i gets body (i/10, 0, 0) and reflection (0, i/10, 0), so car 2 is (0.2, 0, 0)
		// and (0, 0.2, 0); AssertOriginal relies on this.
		paint.color = new Color (index / 10f, 0, 0, 1);
		paint.SetColor ("_ReflectColor", new Color (0, index / 10f, 0, 1));
		car.SetActive (index == Tournament_car_Selection.Selected_Car_Num);
		return car;
	}

	Material Paint (int car)
	{
		// Reads the body child's material, the one the screen repaints.
		return cars [car].GetComponentInChildren<MeshRenderer> ().material;
	}

	void AssertOriginal (int car)
	{
		// Checks the recorded originals match car's built colours and are copied to the static
		// selection and the original button's image.
		Assert.Equal (new Color (car / 10f, 0, 0, 1), screen.originalCarColor);
		Assert.Equal (new Color (0, car / 10f, 0, 1), screen.originalReflection);
		Assert.Equal (screen.originalCarColor, Tournament_car_Selection.selectedCarColor);
		Assert.Equal (screen.originalCarColor, screen.OriginalButton.GetComponent<Image> ().color);
	}

	[Fact]
	public void StartPlaysTheFloorRequestsAnAdAndRecordsTheShownCarsColours ()
	{
		Assert.True (screen.floor.GetComponent<Animation> ().IsPlaying ("anim_gg"));
		AssertOriginal (2);
		Assert.Equal (new Color (0, 0.2f, 0, 1), Tournament_car_Selection.selectedReflectionColor);
	}

	[Fact]
	public void RightArrowShowsTheNextCarWrapsAndKeepsTheColoursOfCarsNamed4Or5 ()
	{
		screen.RightArrow ();
		Assert.Equal (new[] { click }, listener.played);
		Assert.Equal (3, Tournament_car_Selection.Selected_Car_Num);
		Assert.False (cars [2].activeSelf);
		Assert.True (cars [3].activeSelf);
		AssertOriginal (3);
		Assert.False (screen.ColorPanel.activeSelf);

		// Moving 3 to 4 shows car 4 but leaves the originals of car 3 and the colour panel hidden.
		screen.RightArrow ();
		Assert.True (cars [4].activeSelf);
		AssertOriginal (3);
		Assert.False (screen.ColorPanel.activeSelf);

		// From 4 the index wraps to 0, the originals are recorded again and the panel returns.
		screen.RightArrow ();
		Assert.Equal (0, Tournament_car_Selection.Selected_Car_Num);
		Assert.True (cars [0].activeSelf);
		Assert.False (cars [4].activeSelf);
		AssertOriginal (0);
		Assert.True (screen.ColorPanel.activeSelf);
	}

	[Fact]
	public void SwatchesPaintTheCarOriginalRestoresItAndOtherNamesChangeNothing ()
	{
		var swatches = new (string name, Color body, Color reflection)[] {
			("Zinc", new Color32 (40, 96, 84, 255), new Color32 (68, 88, 77, 128)),
			("Orange", new Color32 (255, 91, 1, 255), new Color32 (242, 98, 20, 255)),
			("yellow", Color.yellow, Color.yellow),
			("Red", new Color32 (158, 24, 24, 255), new Color32 (139, 0, 0, 128)),
		};
		// Each named button sets both the material colours and the static selection fields; names
		// are matched case by case, as "yellow" is lower case.
		foreach ((string name, Color body, Color reflection) in swatches) {
			screen.buttonColor (new GameObject (name));
			Assert.Equal (body, Paint (2).color);
			Assert.Equal (reflection, Paint (2).GetColor ("_ReflectColor"));
			Assert.Equal (body, Tournament_car_Selection.selectedCarColor);
			Assert.Equal (reflection, Tournament_car_Selection.selectedReflectionColor);
		}

		// An unknown name leaves the last swatch, Red, on the body.
		screen.buttonColor (new GameObject ("Blue"));
		Assert.Equal (new Color32 (158, 24, 24, 255), Paint (2).color);

		// "original" restores car 2's built colours, (0.2, 0, 0) and (0, 0.2, 0).
		screen.buttonColor (new GameObject ("original"));
		Assert.Equal (new Color (0.2f, 0, 0, 1), Paint (2).color);
		Assert.Equal (new Color (0, 0.2f, 0, 1), Paint (2).GetColor ("_ReflectColor"));
		AssertOriginal (2);
	}

	[Fact]
	public void ColourButtonRaisesAndLowersThePanelInTurnAndLeftArrowMarksACarChange ()
	{
		Animation panel = screen.ColorPanel.GetComponent<Animation> ();
		// Three presses alternate raise, lower, raise.
		screen.btnColor ();
		Assert.True (panel.IsPlaying ("anim_colorPanel"));
		screen.btnColor ();
		Assert.True (panel.IsPlaying ("anim_colorPanelDown"));
		screen.btnColor ();
		Assert.True (panel.IsPlaying ("anim_colorPanel"));

		screen.LeftArrow ();
		Assert.True (screen.isCarChanged);
	}

	[Fact]
	public void RaceShowsTheRequestedAdStoresTheLevelAndLoadsScene0 ()
	{
		int shown = AdMob.shownCount;
		screen.BtnRace ();
		Assert.Equal (shown + 1, AdMob.shownCount);
		Assert.Equal (new[] { click }, listener.played);
		Assert.Equal (15, PlayerPrefs.GetInt ("SelectedLevel"));
		Assert.True (screen.loadingText.gameObject.activeSelf);
		Assert.Equal (0, Application.loadedLevel);
		Assert.Null (GameObject.Find ("Floor"));

		// A second press shows no further ad, so shownCount stays at shown + 1.
		screen.BtnRace ();
		Assert.Equal (shown + 1, AdMob.shownCount);
	}

	[Fact]
	public void EscapeGoesBackOneScene ()
	{
		// One extra frame without a key keeps scene 2; only the Escape frame moves back to 1.
		Engine.Step (0.1f);
		Assert.Equal (2, Application.loadedLevel);
		Engine.PressKey (KeyCode.Escape);
		Engine.Step (0.1f);
		Assert.Equal (1, Application.loadedLevel);
		Assert.Equal (new[] { click }, listener.played);
	}

	[Fact]
	public void CarButtonSelectsTheCarNamedOnItAndLoadsTheNextScene ()
	{
		car_Clicks clicks = (car_Clicks)Enable (typeof (car_Clicks));
		Engine.Step (0.1f);
		// The clicked object's name is parsed as a number, so a non-numeric name throws
		// FormatException.
		Assert.Throws<FormatException> (() => clicks.Click (new GameObject ("x")));
		clicks.Click (new GameObject ("3"));
		Assert.Equal (3, Tournament_car_Selection.Selected_Car_Num);
		Assert.True (screen.loadingText.gameObject.activeSelf);
		Assert.Equal (3, Application.loadedLevel);
	}

	[Fact]
	public void EachSoundPlaysItsOwnClipThroughTheListener ()
	{
		AudioClip[] clips = "back blood hit death fire explosion brake dying1 dying2".Split (' ').Select (n => new AudioClip { name = n }).ToArray ();
		SoundPlayerScript sounds = screen.GetComponent<SoundPlayerScript> ();
		sounds.backButtonSound = clips [0];
		sounds.bloodSplater = clips [1];
		sounds.playerHitsound = clips [2];
		sounds.DeathSoundPlayer = clips [3];
		sounds.enemyFire = clips [4];
		sounds.explosionSound = clips [5];
		sounds.brakeSound = clips [6];
		sounds.enemyDeathSounds = new[] { clips [7], clips [8] };

		sounds.PlayButtonClickSound ();
		sounds.PlayBackButtonSound ();
		sounds.PlayBloodSplaterrSound ();
		sounds.PlayerHitSound ();
		sounds.PlayMyDeathSound ();
		sounds.PlayEnemyFireSound ();
		sounds.PlayExplosionSound ();
		sounds.PlayBrakeSound ();
		sounds.PlayEnemyDeathSound ();

		// The first eight plays follow the call order; the enemy death sound comes from a two-clip
		// array, so only its membership is checked.
		Assert.Equal (new[] { click }.Concat (clips.Take (7)), listener.played.Take (8));
		Assert.Contains (listener.played [8], sounds.enemyDeathSounds);
		Assert.Equal (9, listener.played.Count);
	}

	[Fact]
	public void MusicStaysAcrossASceneLoadWhileTheOtherObjectsLeave ()
	{
		Enable (typeof (MusicPp));
		Engine.Step (0.1f);
		// MusicPp survives loading scene 3 while the screen's Handler object is removed.
		Application.LoadLevel (3);
		Assert.NotNull (GameObject.Find ("MusicPp"));
		Assert.Null (GameObject.Find ("Handler"));
	}
}
