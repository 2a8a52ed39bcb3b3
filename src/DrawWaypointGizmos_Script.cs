/*
 * Draws a one-unit gizmo sphere at this object and every descendant transform, and exposes two
 * integer PlayerPrefs reads.
 */
using UnityEngine;
using UnityEngine.UI;


public class DrawWaypointGizmos_Script : MonoBehaviour {

    void OnDrawGizmos()
    {
        Transform[] waypoints = gameObject.GetComponentsInChildren<Transform>();

        foreach (Transform go in waypoints)
        {
            Gizmos.DrawSphere(go.position, 1f);
        }

    }

    public bool valueChecker()
    {
        // A missing key reads as 0, so tilt counts as off until a nonzero value is stored.
        if (PlayerPrefs.GetInt("isTiltOn") == 0)
        {
            return false;

        }
        else
        {
            return true;
        }
    }
    public int setter()
    {
        return PlayerPrefs.GetInt("MovieMaker");
    }
}
