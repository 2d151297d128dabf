/*
 * Flies this object toward the waypoints stored in WaypointCam's static array and loops through
 * them. Each frame it turns part of the way toward the current waypoint, then moves straight along
 * its own forward axis. When the waypoint comes close enough, it moves on to the next one,
 * wrapping back to index 0 after the last.
 */
using UnityEngine;

public class FlyCam : MonoBehaviour {

    private int currentWaypoint = 0;
    public float rotateSpeed = 1f;
    public float moveSpeed = 10f;
    public float magnitudeMax = 10f;

 
    void Update()
    {
        if (WaypointCam.waypoints.Length > 0)
        {

            // Distance is taken in this object's local space, so its scale changes the value
            // compared against magnitudeMax.
            Vector3 localPosition = transform.InverseTransformPoint(WaypointCam.waypoints[currentWaypoint].position);
            Vector3 target = WaypointCam.waypoints[currentWaypoint].position;

            Quaternion targetRotation = Quaternion.LookRotation(target - transform.position);

            // This turns only a fraction of the remaining angle each frame. For example, with
            // rotateSpeed 1 at 60 fps it turns about 1/60 of the gap.
            transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, Time.deltaTime * rotateSpeed);


            Vector3 dir = transform.TransformDirection(Vector3.forward);
            // Movement follows the current facing, not the target direction, so a low rotateSpeed
            // can make the object circle a waypoint.
            transform.position += dir * moveSpeed * Time.deltaTime;

            if (localPosition.magnitude < magnitudeMax)
            {
                currentWaypoint++;
                if (currentWaypoint >= WaypointCam.waypoints.Length)
                {
                    currentWaypoint = 0;
                }
            }
        }
    }
}
