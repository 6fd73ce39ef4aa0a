// Small working replacement for WaypointProgressTracker from Unity's Standard Assets, which are not
// on this machine: only what the race scripts read, the distance its car has covered.
using UnityEngine;

public class WaypointProgressTracker : MonoBehaviour
{
    public float progressDistance;

    private Vector3 lastPosition;

    private void Start()
    {
        lastPosition = transform.position;
    }

    private void Update()
    {
        progressDistance += (transform.position - lastPosition).magnitude;
        lastPosition = transform.position;
    }
}
