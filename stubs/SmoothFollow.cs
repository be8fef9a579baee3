// Stand-in for SmoothFollow, Unity's standard camera script: only the settings CameraController sets.
// Moving the camera after its target is the renderer's side and is not done here.
using UnityEngine;

public class SmoothFollow : MonoBehaviour {
	public float distance;
	public float height;
	public float rotationDamping;
}
