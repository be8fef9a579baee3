using System.Linq;
using UnityEngine;
using Xunit;

public class AiCarTests : SceneTest {
	readonly AI_Script car;
	readonly Collider[] wheels;

	// An AI car at the origin facing +z, front wheels at z = 1, rear wheels at z = -1.
	public AiCarTests() {
		car = Add<AI_Script>("AI car");
		car.gameObject.AddComponent<Rigidbody>();
		wheels = new[] { (-1f, 1f), (1f, 1f), (-1f, -1f), (1f, -1f) }.Select(p => Add<Collider>("wheel", new Vector3(p.Item1, 0, p.Item2))).ToArray();
		car.frontLeftWheel = wheels[0].transform;
		car.frontRightWheel = wheels[1].transform;
		car.backLeftWheel = wheels[2].transform;
		car.backRightWheel = wheels[3].transform;
	}

	// A loop of waypoints with trigger colliders, the first marked start.
	static WayPoint[] Route(params Vector3[] points) {
		var route = points.Select(p => Add<WayPoint>("waypoint", p)).ToArray();
		for (int i = 0; i < route.Length; i++) {
			route[i].gameObject.AddComponent<Collider>();
			route[i].next = route[(i + 1) % route.Length];
		}
		route[0].isStart = true;
		return route;
	}

	void TouchGround() => car.OnCollisionStay(new Collision { contacts = wheels.Select(w => new ContactPoint { thisCollider = w }).ToArray() });

	float Steer => car.frontLeftWheel.localEulerAngles.y;

	[Fact]
	public void FollowsItsRouteWhileTheWheelsTouch() {
		var route = Route(new Vector3(10, 0, 10), new Vector3(0, 0, 50));
		Engine.Step(0.02f);
		// 45 degrees to the right, clamped to 25, on both front wheels; not driven without contact.
		Assert.Equal(25, Steer, 3);
		Assert.Equal(25, car.frontRightWheel.localEulerAngles.y, 3);
		Assert.Equal(Vector3.zero, car.rigidbody.velocity);
		TouchGround();
		Engine.Step(0.02f);
		Assert.True(car.rigidbody.velocity.z > 0);
		car.OnTriggerEnter(route[1].collider);
		Engine.Step(0.02f);
		Assert.Equal(25, Steer, 3);
		car.OnTriggerEnter(route[0].collider);
		Engine.Step(0.02f);
		Assert.Equal(0, Steer, 3);
	}

	[Theory]
	[InlineData(10, 12, 4)]
	[InlineData(0, 12, 0)]
	[InlineData(10, 5, 0)]
	public void DragRisesOnlyInASharpTurnAbove10(float targetX, float speed, float drag) {
		Route(new Vector3(targetX, 0, 10));
		car.rigidbody.velocity = new Vector3(0, 0, speed);
		TouchGround();
		Engine.Step(0.02f);
		Assert.Equal(drag, car.rigidbody.drag);
	}

	static void Obstacle(string name, int layer) {
		var body = Add<Collider>(name, new Vector3(0, 0, 20));
		body.gameObject.layer = layer;
		body.size = new Vector3(4, 2, 4);
	}

	[Fact]
	public void SwervesOncePerWaypointForABodyAhead() {
		var route = Route(new Vector3(-10, 0, 10), new Vector3(-10, 0, 20));
		Obstacle("Body", 8);
		// Off the world origin, which lies to its left.
		car.transform.position = new Vector3(10, 0, 0);
		Engine.Step(0.02f);
		Assert.Equal(-25, Steer, 3);
		Run(0.04f, 0.02f);
		// It holds its heading.
		Assert.Equal(0, Steer, 3);
		car.OnTriggerEnter(route[0].collider);
		Run(0.04f, 0.02f);
		Assert.Equal(-25, Steer, 3);
	}

	[Theory]
	[InlineData("Wall", 8)]
	[InlineData("Body", 0)]
	public void DoesNotSwerveForAnythingButABodyOnLayer8(string name, int layer) {
		Route(new Vector3(-10, 0, 10));
		Obstacle(name, layer);
		Run(0.06f, 0.02f);
		Assert.Equal(-25, Steer, 3);
	}

	[Theory]
	[InlineData(20, 1)]
	[InlineData(5, -1)]
	public void TurnsASlowCar3SecondsAfterAWaypoint(float activeX, float forwardX) {
		// Within 10 units of the active waypoint it faces the one after it, at (-20, 0, 0).
		var route = Route(new Vector3(0, 0, 30), new Vector3(activeX, 0, 0), new Vector3(-20, 0, 0));
		Run(4);
		Assert.Equal(Quaternion.identity, car.transform.rotation);
		car.OnTriggerEnter(route[0].collider);
		Run(2.9f);
		Assert.Equal(Quaternion.identity, car.transform.rotation);
		Run(0.3f);
		Assert.Equal(forwardX, car.transform.forward.x, 3);
	}

	[Theory]
	[InlineData(0, 8)]
	[InlineData(-2, -10)]
	public void ShovesThePlayersCarSideways(float playerX, float pushX) {
		var player = Add<Rigidbody>("Player", new Vector3(playerX, 0, 0));
		player.velocity = new Vector3(1, 0, 3);
		car.getPlayerCar(player.gameObject);
		car.OnCollisionEnter(new Collision { collider = Add<Collider>("Wall") });
		Assert.Equal(new Vector3(1, 0, 3), player.velocity);
		car.OnCollisionEnter(new Collision { collider = Add<Collider>("FL_Collider") });
		Assert.Equal(new Vector3(pushX, 0, 8), player.velocity);
	}

	[Fact]
	public void FinishStoresTheRaceTimeAndStopsTheCar() {
		Route(new Vector3(0, 0, 30));
		// A later race: the car starts 3 seconds after the game.
		car.gameObject.SetActive(false);
		Run(3, 0.5f);
		car.gameObject.SetActive(true);
		car.rigidbody.velocity = new Vector3(0, 0, 9);
		Run(5, 0.5f);
		car.FinishTime();
		// From its first frame at 3.5 s to 8 s, less one second.
		Assert.Equal(3.5f, AI_Script.RaceFinishTime, 3);
		car.stopCar();
		Assert.Equal(Vector3.zero, car.rigidbody.velocity);
		Assert.False(car.rigidbody.useGravity);
	}
}
