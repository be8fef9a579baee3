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
}
