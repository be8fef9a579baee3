/*
 * Drives the camera controller's view button with clicks. Each test builds a story controller and
 * a camera rig, then runs one step so that Awake and Start have run before any click. A click
 * lasts one Engine.Step because Step clears Input.click. GUI.Button reports a press only when that
 * click falls inside the button's Rect, so clicks that miss leave the view unchanged.
 */
using UnityEngine;
using Xunit;

public class CameraTests : SceneTest {
	readonly StoryController story;
	readonly CameraController controller;
	readonly SmoothFollow follow;

	public CameraTests() {
		// Screen sizes are static fields and ButtonScalesWithScreenHeight changes the height, so
		// every test sets them back here.
		Screen.width = 960;
		Screen.height = 640;
		story = Add<StoryController>("Story");
		controller = Add<CameraController>("Camera");
		follow = controller.gameObject.AddComponent<SmoothFollow>();
		controller.outerCamera = controller.gameObject.AddComponent<Camera>();
		controller.innerCamera = new GameObject("Inner");
		Engine.Step(0.1f);
	}

	// The button is at (760, 10), 80 across, on a 960 by 640 screen.
	void Click(float x, float y) {
		Input.click = new Vector2(x, y);
		Engine.Step(0.1f);
	}

	void AssertChase(float distance, float height) {
		Assert.Equal((distance, height), (follow.distance, follow.height));
		Assert.True(follow.enabled && controller.outerCamera.enabled);
		Assert.False(controller.innerCamera.activeSelf);
	}

	[Fact]
	public void ButtonCyclesTheThreeViews() {
		AssertChase(5, 3);
		Click(800, 50);
		Assert.Equal(CameraView.CAMERA_2, controller.cameraView);
		AssertChase(3, 7);
		Click(800, 50);
		// The third view is the inner one: the chase script and the outer camera are off, and the
		// inner camera object is active.
		Assert.False(follow.enabled || controller.outerCamera.enabled);
		Assert.True(controller.innerCamera.activeSelf);
		Click(800, 50);
		Assert.Equal(CameraView.CAMERA_1, controller.cameraView);
		AssertChase(5, 3);
	}

	[Theory]
	[InlineData(true, false, PlayPopups.NONE, CameraView.CAMERA_1)]
	[InlineData(false, true, PlayPopups.NONE, CameraView.CAMERA_1)]
	[InlineData(false, false, PlayPopups.PAUSED, CameraView.CAMERA_1)]
	[InlineData(false, false, PlayPopups.FAILED, CameraView.CAMERA_2)]
	public void NoButtonWhileTimeIsOverParkedOrPaused(bool timeOver, bool parked, PlayPopups popup, CameraView view) {
		// Of these cases, only the FAILED popup leaves the button working; a PAUSED popup counts
		// as a paused game through IsGamePaused.
		story.timeOver = timeOver;
		story.carParked = parked;
		story.currentPopup = popup;
		Click(800, 50);
		Assert.Equal(view, controller.cameraView);
	}

	[Fact]
	public void ButtonScalesWithScreenHeight() {
		// At 640 high the button starts at x 760, so x 700 misses it. At 960 high it starts at
		// 660, so the same click hits.
		Click(700, 120);
		Assert.Equal(CameraView.CAMERA_1, controller.cameraView);
		// At 960 high the button is at (660, 15), 120 across.
		Screen.height = 960;
		Click(700, 120);
		Assert.Equal(CameraView.CAMERA_2, controller.cameraView);
	}
}
