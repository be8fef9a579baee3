/*
 * Checks the spawner and the timed destroy script. The prefabs are kept out of the scene, so only
 * their clones run, and the clones are counted by the (Clone) suffix.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class SpawnTests : SceneTest {
	static List<GameObject> Spawned() => Engine.Scene.Where(o => o.name.EndsWith("(Clone)")).ToList();

	static GameObject Prefab(string name) {
		var prefab = new GameObject(name);
		prefab.AddComponent<destroyThisTimed>();
		Engine.Scene.Remove(prefab);
		return prefab;
	}

	[Fact]
	public void SpawnsAfterOneSecondThenEveryFifthOfASecond() {
		var spawner = Add<ZombieCreator>("Spawner", new Vector3(100, 2, 7));
		spawner.createThis = new[] { Prefab("Zombie"), Prefab("Runner") };
		Run(0.75f, 0.25f);
		Assert.Empty(Spawned());
		// Three 0.25 s steps reached 0.75 s. These steps reach 1.05, 1.2 and 1.3 s, so one clone
		// is expected by 1.2 s and a second by 1.3 s.
		Engine.Step(0.3f);
		Engine.Step(0.15f);
		Assert.Single(Spawned());
		Engine.Step(0.1f);
		Assert.Equal(2, Spawned().Count);
		Assert.All(Spawned(), o => {
			Assert.InRange(o.transform.position.x, 95, 105);
			Assert.Equal((2f, 7f), (o.transform.position.y, o.transform.position.z));
		});
		// Space, held for one step, is expected to add nine clones of one prefab at once.
		Input.keyDown = "space";
		Engine.Step(0.05f);
		var burst = Spawned().Skip(2).ToList();
		Assert.Equal(9, burst.Count);
		Assert.Single(burst.Select(o => o.name).Distinct());
		Assert.All(burst, o => Assert.InRange(o.transform.position.z, 7, 20));
	}

	[Fact]
	public void TimedObjectIsGoneDestroyTimeAfterStart() {
		var timed = Add<destroyThisTimed>("Timed");
		timed.destroyTime = 2;
		// The timer counts from the first step at 0.5 s, so the object is due at 2.5 s: it is
		// still there at 2.4 s and gone at 2.6 s.
		Engine.Step(0.5f);
		Engine.Step(1.9f);
		Assert.Contains(timed.gameObject, Engine.Scene);
		Engine.Step(0.2f);
		Assert.DoesNotContain(timed.gameObject, Engine.Scene);
	}
}
