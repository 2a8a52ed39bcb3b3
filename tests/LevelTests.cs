/*
 * Checks the level scripts against a hand-built level scene. Each test starts from a scene that
 * SceneTest has emptied. The scene holds an active "LevelHandler" object with ScoreScript and a
 * hidden nitro button. A level script is added through Enable with its fields set. The tests then
 * check which objects became active and, for the timed levels, the timer's text, colour and
 * failure as Engine.Step advances the clock.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : SceneTest
{
	readonly LevelHandler handler;
	readonly ScoreScript score;

	public LevelTests ()
	{
		GameObject handlerObject = new GameObject ("LevelHandler");
		handler = handlerObject.AddComponent<LevelHandler> ();
		score = handlerObject.AddComponent<ScoreScript> ();
		// The button starts inactive, so each test can see whether the level activated it.
		handler.btnNitro = Inactive ("Nitro");
	}

	[Fact]
	public void Level1ShowsOneRandomOpponent ()
	{
		handler.allOpponentCars = new[] { Inactive ("A"), Inactive ("B"), Inactive ("C") };
		Enable (typeof (Level1));
		// The predicate overload passes only when exactly one of the three cars is active.
		Assert.Single (handler.allOpponentCars, car => car.activeSelf);
	}

	[Theory]
	[InlineData (typeof (Level2), "Opponent_truck", false)]
	[InlineData (typeof (Level3), "oppenentCar", false)]
	[InlineData (typeof (Level4), "oppenentCar", true)]
	[InlineData (typeof (Level5), "oppenentCar", true)]
	public void SetLevelsShowTheirOpponentAndLevels4And5TheNitroButton (Type level, string opponentField, bool showsNitro)
	{
		GameObject opponent = Inactive ("Opponent");
		Enable (level, (opponentField, opponent));
		Assert.True (opponent.activeSelf);
		Assert.Equal (showsNitro, handler.btnNitro.activeSelf);
	}

	[Theory]
	[InlineData (typeof (Level6), "myTruck", false)]
	[InlineData (typeof (Level7), "mySportsCar", false)]
	[InlineData (typeof (Level8), "my_Cop_Car", false)]
	[InlineData (typeof (Level9), "my_Monster_truck", true)]
	[InlineData (typeof (Level10), "my_Monster_truck", true)]
	public void TimedLevelsCountDownTurnRedAndFailWhenTimeRunsOut (Type level, string carField, bool showsNitro)
	{
		GameObject car = Inactive ("Car");
		Text timer = new GameObject ("Timer").AddComponent<Text> ();
		// Time left after each step: 75.6, 12.5, 11.5, 9.8, 1.5, then 0.9. The expected text drops
		// the fraction (12.5 shows 00:12, 9.8 shows 00:09). Red is expected only from 11.5, and
		// failure only at 0.9.
		MonoBehaviour script = Enable (level, (carField, car), ("my_timer_text", timer), ("lvlTimer", 76.6f));
		Assert.True (car.activeSelf);
		Assert.Equal (showsNitro, handler.btnNitro.activeSelf);

		Engine.Step (1f);
		Assert.Equal ("01:15", timer.text);
		Engine.Step (63.1f);
		Assert.Equal ("00:12", timer.text);
		Assert.NotEqual (Color.red, timer.color);
		Engine.Step (1f);
		Assert.Equal ("00:11", timer.text);
		Assert.Equal (Color.red, timer.color);
		Engine.Step (1.7f);
		Assert.Equal ("00:09", timer.text);
		Engine.Step (8.3f);
		Assert.Equal ("00:01", timer.text);
		Assert.False (score.isMissionFailed);

		Engine.Step (0.6f);
		Assert.True (score.isMissionFailed);
		Assert.False (script.enabled);
		// The script is disabled, so it gets no further Update. The boxed time left must therefore
		// stay equal over another second.
		object left = level.GetField ("lvlTimer").GetValue (script);
		Engine.Step (1f);
		Assert.Equal (left, level.GetField ("lvlTimer").GetValue (script));
	}

	[Theory]
	[InlineData (2)]
	[InlineData (4)]
	public void TournamentShowsTheSelectedOpponentAndOpponents1To3OnTheStartPoints (int selected)
	{
		// Three start points at x 1, 2 and 3.
		GameObject[] starts = Enumerable.Range (1, 3).Select (i => new GameObject ("Start" + i)).ToArray ();
		for (int i = 0; i < 3; i++)
			starts [i].transform.position = new Vector3 (i + 1, 0, 5);
		handler.allEnemyVehiclesForMode3 = Enumerable.Range (0, 5).Select (i => Inactive ("Enemy" + i)).ToArray ();
		// The static selection is set before the level is enabled, so OnEnable sees it.
		Tournament_car_Selection.Selected_Car_Num = selected;

		Enable (typeof (Level11), ("allTornaPos", starts));

		bool[] shown = handler.allEnemyVehiclesForMode3.Select (car => car.activeSelf).ToArray ();
		// Enemies 1 to 3 are expected shown and enemy 0 hidden. Enemy 4 shows only when selected;
		// selecting 2 changes nothing, as it is already among 1 to 3.
		Assert.Equal (new[] { false, true, true, true, selected == 4 }, shown);
		for (int x = 1; x < 4; x++)
			Assert.Equal (x, handler.allEnemyVehiclesForMode3 [x].transform.position.x);
		Assert.True (handler.btnNitro.activeSelf);
	}
}
