using Pathfinding;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Test agent that requests one A* path at start and walks its waypoints each frame.
/// </summary>
public class MoveTest : MonoBehaviour {
    public float speed = 2;

    public float nextWaypointDistance = 3;

    public Transform targetPosition;

    public Path path;

    int currentWaypoint = 0;

    public bool reachedEndOfPath;

    void Start() {
        Seeker seeker = GetComponent<Seeker>();
        // The path arrives asynchronously; Update does nothing until OnPathComplete stores it.
        seeker.StartPath(transform.position, targetPosition.position, OnPathComplete);
    }

    void OnPathComplete(Path p) {
        Debug.Log("hey, we got a path back. Did it have an error?" + p.error);
        // Failed paths are ignored, leaving any previous path in use.
        if (!p.error) {
            path = p;
            currentWaypoint = 0;
        }
    }

    // Update is called once per frame
    void Update() {
        if (path == null) {
            return;
        }

        // Check in a loop if we are close enough to the current waypoint to switch to the next one.
        // We do this in a loop because many waypoints might be close to each other and we may reach
        // several of them in the same frame.
        reachedEndOfPath = false;
        // The distance to the next waypoint in the path
        float distanceToWaypoint;
        while (true) {
            distanceToWaypoint = Vector3.Distance(transform.position, path.vectorPath[currentWaypoint]);
            if (distanceToWaypoint < nextWaypointDistance) {
                // Check if there is another waypoint or if we have reached the end of the path
                if (currentWaypoint + 1 < path.vectorPath.Count) {
                    currentWaypoint++;
                }
                else {
                    // Set a status variable to indicate that the agent has reached the end of the path.
                    reachedEndOfPath = true;
                    break;
                }
            }
            else {
                break;
            }
        }

        // Slow down smoothly upon approaching the end of the path
        // This value will smoothly go from 1 to 0 as the agent approaches the last waypoint in the path.
        var speedFactor = reachedEndOfPath ? Mathf.Sqrt(distanceToWaypoint / nextWaypointDistance) : 1f;
        
        // Direction to the next waypoint
        // Normalize it so that it has a length of 1 world unit
        Vector3 dir = (path.vectorPath[currentWaypoint] - transform.position).normalized;
        // Multiply the direction by our desired speed to get a velocity
        Vector3 velocity = dir * speed * speedFactor;
        // Velocity is in world units per second, so it is scaled by deltaTime.
        transform.position += velocity * Time.deltaTime;
    }
}
