using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test builds its own scene on the engine stand-in, with its own PlayerPrefs file.
/// </summary>
public abstract class SceneTest {
	protected SceneTest() {
		Engine.Reset();
		PlayerPrefs.path = Path.GetTempFileName();
	}

	protected static T Add<T>(string name, Vector3 position = default) where T : Component, new() {
		var o = new GameObject(name);
		o.transform.position = position;
		return o.AddComponent<T>();
	}

	protected static void Run(float seconds, float step = 0.1f) {
		for (float t = step; t < seconds + step / 2; t += step)
			Engine.Step(step);
	}
}
