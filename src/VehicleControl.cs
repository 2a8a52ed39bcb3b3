using UnityEngine;

/// <summary>
/// The player's vehicle component; the timed levels only hold a field of this type.
/// </summary>
public class VehicleControl : MonoBehaviour
{
}
