using UnityEngine;

/// <summary>
/// Holds the state of the race that the on-screen controls depend on: time over, car parked and the
/// popup shown.
/// </summary>
public class StoryController : MonoBehaviour {
	private static StoryController instance;
	
	public bool timeOver;
	public bool carParked;
	public PlayPopups currentPopup = PlayPopups.NONE;
	
	public void Awake () {
		instance = this;
	}
	
	public bool IsGamePaused() {
		return currentPopup == PlayPopups.PAUSED;
	}
	
	public static StoryController SharedInstance() {
		return instance;
	}
}
