using UnityEngine;

/// <summary>
/// The level scene's shared objects, read by the level scripts from the object named "LevelHandler".
/// </summary>
public class LevelHandler : MonoBehaviour
{
		public GameObject[] allOpponentCars;
		public GameObject myAudioSource;
		public GameObject btnNitro;
		public GameObject myActiveCar;
		public GameObject[] allEnemyVehiclesForMode3;
}
