using UnityEngine;

// A waypoint of the track: a trigger box in a chain. The opponent steers for it and, on entering it,
// moves on to the next.
public class WayPoint : MonoBehaviour
{
	public WayPoint next;

	public Vector3 CalculateTargetPosition (Vector3 position)
	{
		return transform.position;
	}

	// Faces from position to this waypoint on the level, so the car is not tipped up or down.
	public Quaternion CalculateTargetRotation (Vector3 position)
	{
		Vector3 target = CalculateTargetPosition(position);
		return Quaternion.LookRotation(new Vector3(target.x - position.x, 0, target.z - position.z));
	}
}
