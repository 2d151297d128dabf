/*
 * Collects its own and its child transforms into a static array that FlyCam follows. In the editor
 * it also draws the waypoints as spheres.
 */
using UnityEngine;

public class WaypointCam : MonoBehaviour {
    /// <summary>
    /// This is static, so all instances share it, and the last instance to run Awake sets the path.
    /// </summary>
    public static Transform[] waypoints;
    public Color WaypointsColor = new Color(1, 0, 0, 1);
    public bool draw = true;

    void Awake()
    {
        waypoints = gameObject.GetComponentsInChildren<Transform>();

    }

    void OnDrawGizmos()
    {
        if (draw == true)
        {

        // The array is refilled on every gizmo draw, so the editor view follows added or moved
        // children.
        waypoints = gameObject.GetComponentsInChildren<Transform>();
        foreach (Transform waypoint in waypoints)
        {

           
            {
                Gizmos.color = WaypointsColor;
                Gizmos.DrawSphere(waypoint.position, 1);
             
                 
                 
                    Gizmos.color = WaypointsColor;
                    // The wire sphere's radius of 6 is fixed and does not reflect FlyCam's
                    // magnitudeMax.
                    Gizmos.DrawWireSphere(waypoint.position, 6f);



            }

        }
    }
    }

}
