using UnityEngine;

/// <summary>
/// Holds no logic; the level scripts run their own countdowns.
/// </summary>
public class TimeDownCounter : MonoBehaviour
{

		// Use this for initialization
		void Start ()
		{
	
		}
	
		// Update is called once per frame
		void Update ()
		{
	
		}
}
