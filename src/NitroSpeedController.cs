/*
 * Toggles the forward-friction stiffness of all child wheel colliders while enabled. A repeating
 * invoke starts 3.5 seconds after enabling and then fires every 20 seconds. Each call applies one
 * stiffness and flips the flag that picks the next one.
 */
using UnityEngine;

public class NitroSpeedController : MonoBehaviour
{
    private bool isNitroOn;
    public bool isCanceledAfterOneInvoke;
    public float stifnessValueToIncrease = 1.5f;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnEnable()
    {
        // Resetting the flag on each enable makes the first call after enabling apply 1.4.
        isNitroOn = true;
        InvokeRepeating("SpeedNow", 3.5f, 20f);
    }

    private void OnDisable()
    {
        CancelInvoke("SpeedNow");
    }

    void SpeedNow()
    {
        if (isNitroOn)
        {
            WheelCollider[] speedCollider = this.GetComponentsInChildren<WheelCollider>();

            foreach (WheelCollider wheel in speedCollider)
            {
                WheelFrictionCurve fCurvee = wheel.forwardFriction;
                fCurvee.stiffness = 1.4f;
                wheel.forwardFriction = fCurvee;
            }
        }
        else
        {
            WheelCollider[] speedCollider = this.GetComponentsInChildren<WheelCollider>();

            foreach (WheelCollider wheel in speedCollider)
            {
                WheelFrictionCurve fCurvee = wheel.forwardFriction;
                fCurvee.stiffness = stifnessValueToIncrease;
                wheel.forwardFriction = fCurvee;
            }
        }
        // Example: first call sets 1.4, twenty seconds later stifnessValueToIncrease (1.5 by
        // default), then 1.4 again.
        isNitroOn = !isNitroOn;
        // When set, each enable yields one change; re-enabling schedules another.
        if (isCanceledAfterOneInvoke)
        {
            CancelInvoke("SpeedNow");
        }

    }
}
