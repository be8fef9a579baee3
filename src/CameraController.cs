/*
 * Cycles the player's view between two outer-camera follow settings and an inner camera, driven by
 * an on-screen button. AdjustCamera applies the current view to the SmoothFollow component on this
 * object. OnGUI hides the button while StoryController reports time over, car parked or paused.
 */
using UnityEngine;

public class CameraController : MonoBehaviour {
	public CameraView cameraView = CameraView.CAMERA_1;
	
	public GameObject innerCamera;
	public Camera outerCamera;
	public GUIStyle buttonStyle;
	
	public void Awake () {
		AdjustCamera();
	}
	
	public void AdjustCamera() {
		var smoothFollow = (SmoothFollow)gameObject.GetComponent(typeof(SmoothFollow));
		switch(cameraView){
			case CameraView.CAMERA_1:
				innerCamera.SetActive(false);
			        outerCamera.enabled = true;
		         	smoothFollow.enabled = true;		        
		       		smoothFollow.distance = 5;
		         	smoothFollow.height = 3;
		         	smoothFollow.rotationDamping = 2;
		         	break;
			case CameraView.CAMERA_2:
			  		innerCamera.SetActive(false);
			  		outerCamera.enabled = true;
			  		smoothFollow.enabled = true;
			  		smoothFollow.distance = 3;
			  		smoothFollow.height = 7;	
			  	 	smoothFollow.rotationDamping = 2;
		 			break;
			case CameraView.CAMERA_3:
			  		// The inner view turns off both the follow script and the outer camera instead
			  		// of repositioning them.
			  		smoothFollow.enabled = false;
			  		outerCamera.enabled = false;
			  		innerCamera.SetActive(true);
					break;
		}
	}
	
	public void OnGUI() {
		
		if(StoryController.SharedInstance().timeOver || StoryController.SharedInstance().carParked || StoryController.SharedInstance().IsGamePaused()){
			return;
		}
		
		// The square button is 80 scaled units wide and 200 units from the right edge.
		if(GUI.Button(new Rect(Screen.width - GetValue(200), GetValue(10), GetValue(80), GetValue(80)), "", buttonStyle)) {
			// Wraps from the third view back to the first.
			cameraView = cameraView + 1;
			if(cameraView>CameraView.CAMERA_3) {
				cameraView = CameraView.CAMERA_1;
			}
			AdjustCamera();
		}
	}
	
	public float GetValue(float v) {
		// Scales a size designed for a 640-pixel-tall screen, so at a height of 1080, 80 becomes
		// 135.
		return v*Screen.height/640;
	}
}
