// The start: does the engine's part for one scene of our scripts, as a Unity scene file and the
// physics engine would, steps it for ten seconds of game time and prints a line per game second.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

// Each object made here is added to Engine.Scene by its constructor, so its scripts take part in
// every Engine.Step.
GameObject At(string name, float x, float z) {
	var o = new GameObject(name);
	o.transform.position = new Vector3(x, 0, z);
	return o;
}

At("Story", 0, 0).AddComponent<StoryController>();

var audio = At("Audio", 0, 0).AddComponent<AudioManager>();
// Each sound gets its own object, so the name that AudioSource.Play logs tells which sound is
// playing.
AudioSource Sound(string name) => At(name, 0, 0).AddComponent<AudioSource>();
audio.bgm = Sound("music");
audio.buttonsSound = Sound("button");
audio.beepSound = Sound("beep");
audio.CarEngineStartSound = Sound("ignition");
audio.CarEngineIdleSound = Sound("engine");
audio.CarSkidSound = Sound("skid");
audio.CarCrashSound = Sound("crash");

var camera = At("Main Camera", 0, -6).AddComponent<CameraController>();
camera.gameObject.AddComponent<SmoothFollow>();
camera.outerCamera = camera.gameObject.AddComponent<Camera>();
camera.innerCamera = At("Inner Camera", 0, 0);
camera.innerCamera.AddComponent<Camera>();

var ads = new GameObject("Ads");
ads.AddComponent<AdmobInterstitial>();
ads.AddComponent<ChartBoost>();
ads.AddComponent<HeyZap>();

// The route is a loop: (i + 1) % 3 links the last waypoint, i = 2, back to route[0].
var route = new[] { (0f, 40f), (30f, 80f), (0f, 120f) }.Select(p => At("WayPoint", p.Item1, p.Item2).AddComponent<WayPoint>()).ToArray();
for (int i = 0; i < route.Length; i++) {
	// The trigger box is 10 wide in x and 4 deep in z, which the loop below checks as half sizes,
	// 5 and 2.
	route[i].gameObject.AddComponent<Collider>().size = new Vector3(10, 4, 4);
	route[i].next = route[(i + 1) % route.Length];
}
// This is set before the first Engine.Step calls Awake, so WayPoint.start becomes route[0].
route[0].isStart = true;

var ai = At("AI Car", 0, 0).AddComponent<AI_Script>();
var body = ai.gameObject.AddComponent<Rigidbody>();
// AddRelativeForce divides the force by this mass.
body.mass = 50;
ai.gameObject.AddComponent<Collider>();
var wheels = new[] { (-1f, 1.5f), (1f, 1.5f), (-1f, -1.5f), (1f, -1.5f) }.Select(p => At("Wheel", p.Item1, p.Item2).AddComponent<Collider>()).ToArray();
ai.frontLeftWheel = wheels[0].transform;
ai.frontRightWheel = wheels[1].transform;
ai.backLeftWheel = wheels[2].transform;
ai.backRightWheel = wheels[3].transform;

ai.PlayerCar = At("Player Car", 1.5f, 20);
ai.PlayerCar.AddComponent<Rigidbody>();
// This matches AiCarTests, where the car swerves only for an object named Body on layer 8.
var playerBody = At("Body", 1.5f, 20);
playerBody.layer = 8;
playerBody.AddComponent<Collider>().size = new Vector3(2, 2, 4);

// Removed from the scene, the prefab runs nothing itself; its clones, named Zombie(Clone), are
// what the print counts.
var prefab = new GameObject("Zombie");
prefab.AddComponent<destroyThisTimed>().destroyTime = 2;
Engine.Scene.Remove(prefab);
At("Spawner", 0, 60).AddComponent<ZombieCreator>().createThis = new[] { prefab };

// A trigger is added on entry and removed on leaving, so OnTriggerEnter fires once per entry
// rather than every step.
var inside = new HashSet<Collider>();
// 500 steps of 0.02 s make ten seconds; Input is cleared at the end of each Step, so each key or
// click below lasts one step.
for (int step = 1; step <= 500; step++) {
	if (step == 100)
		Input.keyDown = "space";
	if (step == 200)
		Input.keyUp = KeyCode.Escape;
	if (step == 300)
		Input.click = new Vector2(Screen.width - camera.GetValue(160), camera.GetValue(50));
	// The physics engine's messages: the wheels touch the ground; the car enters a waypoint's trigger.
	ai.OnCollisionStay(new Collision { contacts = wheels.Select(w => new ContactPoint { thisCollider = w }).ToArray() });
	// Only x and z are compared. For example, with the car at z 39 and a waypoint at z 40, the
	// offset of 1 is within the half depth of 2, so the car is inside.
	foreach (var trigger in route.Select(w => w.collider)) {
		var offset = ai.transform.position - trigger.transform.position;
		if (Math.Abs(offset.x) > trigger.size.x / 2 || Math.Abs(offset.z) > trigger.size.z / 2)
			inside.Remove(trigger);
		else if (inside.Add(trigger))
			ai.OnTriggerEnter(trigger);
	}
	// The messages are sent before the step, as in AiCarTests, where the velocity rises in the
	// step after the wheels touch.
	Engine.Step(0.02f);
	// As in SoundTests, the manager is used only after a first step has run its Awake and Start.
	if (step == 1) {
		// As the menu and the player's car would.
		audio.PlayBackgroundMusic();
		audio.PlayCarIgnitionSound();
	}
	// Every 50 steps is one game second, so step / 50 counts from 1 to 10.
	if (step % 50 == 0)
		Console.WriteLine($"{step / 50,2} s: AI car at {ai.transform.position}, speed {body.velocity.magnitude:0.0}, front wheels {ai.frontLeftWheel.localEulerAngles.y:0} deg, {camera.cameraView}, spawned alive {Engine.Scene.Count(o => o.name == "Zombie(Clone)")}");
}
