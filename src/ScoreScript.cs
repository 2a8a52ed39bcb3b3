using UnityEngine;

/// <summary>
/// Sits beside LevelHandler; the timed levels set isMissionFailed when their time runs out.
/// </summary>
public class ScoreScript : MonoBehaviour
{
		public bool isMissionFailed;
}
