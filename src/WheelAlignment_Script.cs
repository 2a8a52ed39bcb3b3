/*
 * Keeps a visual wheel matched to its WheelCollider every frame. It sets the position from a
 * ground raycast, combines steering with accumulated spin for rotation, and spawns a slip effect
 * on heavy sideways slip.
 */
using UnityEngine;

public class WheelAlignment_Script : MonoBehaviour
{
    public WheelCollider CorrespondingCollider;
    float RotationValue;

    public GameObject SlipPrefab;


    // Update is called once per frame
    void Update()
    {
        RaycastHit hit;
        Vector3 ColliderCenterPoint = CorrespondingCollider.transform.TransformPoint(CorrespondingCollider.center);

        // Ray length is suspension plus radius, so a hit means the tyre reaches ground; otherwise
        // the wheel hangs at full suspension droop.
        if (Physics.Raycast(ColliderCenterPoint, -CorrespondingCollider.transform.up, out hit, CorrespondingCollider.suspensionDistance + CorrespondingCollider.radius))
        {
            transform.position = hit.point + (CorrespondingCollider.transform.up * CorrespondingCollider.radius);
        }
        else
        {
            transform.position = ColliderCenterPoint - (CorrespondingCollider.transform.up * CorrespondingCollider.suspensionDistance);
        }
        transform.rotation = CorrespondingCollider.transform.rotation * Quaternion.Euler(RotationValue, CorrespondingCollider.steerAngle, 0);
        // The rpm times 6 gives degrees per second, e.g. 100 rpm adds 600 degrees per second,
        // scaled by frame time.
        RotationValue += CorrespondingCollider.rpm * (360 / 60) * Time.deltaTime;

        WheelHit CorrespondingGroundHit;
        CorrespondingCollider.GetGroundHit(out CorrespondingGroundHit);

        // A new instance spawns on every frame the slip magnitude stays above 2.
        if (Mathf.Abs(CorrespondingGroundHit.sidewaysSlip) > 2f && SlipPrefab)
        {
            Instantiate(SlipPrefab, CorrespondingGroundHit.point, Quaternion.identity);
        }
    }
}
