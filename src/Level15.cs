using UnityEngine;

/// <summary>
/// Holds no logic; kept as an attachable component.
/// </summary>
public class Level15 : MonoBehaviour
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
