using UnityEngine;

/// <summary>
/// One point of the AI car's route; the car moves on to next when it enters this point's trigger
/// collider.
/// </summary>
public class WayPoint : MonoBehaviour {
	public static WayPoint start;
	public WayPoint next;
	public bool isStart;
	
	public void Awake () {
		if(isStart)
			start = this;
	}
	
	public Vector3 CalculateTargetPosition(Vector3 position) {
		return transform.position;
	}
	
	//rotation that faces this waypoint from position
	public Quaternion CalculateTargetRotation(Vector3 position) {
		return Quaternion.LookRotation(transform.position - position);
	}
	
	//rotation that faces the waypoint after this one from position
	public Quaternion CalculateTargetRotation2(Vector3 position) {
		return Quaternion.LookRotation(next.transform.position - position);
	}
}
