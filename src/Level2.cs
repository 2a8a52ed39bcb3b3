using UnityEngine;

/// <summary>
/// Level setup that shows the set opponent truck when enabled.
/// </summary>
public class Level2 : MonoBehaviour
{
	public GameObject Opponent_truck;
	GameObject objFinder;
	LevelHandler lvlHandlerObj;
// Use this for initialization
	void Start ()
	{
		
	}
	
	void OnEnable ()
	{
		// Needs an object named "LevelHandler" carrying LevelHandler, or this throws.
		objFinder = GameObject.Find ("LevelHandler");
		lvlHandlerObj = objFinder.GetComponent<LevelHandler> ();

		OpponentCarEnabler ();
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	void OpponentCarEnabler ()
	{
		Opponent_truck.SetActive (true);
	}
}
