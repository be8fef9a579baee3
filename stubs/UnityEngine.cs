// Stand-in for the Unity engine (UnityEngine), which does not run here. It holds only the types and
// members our scripts call, each doing the plain thing its name says, and Engine.Step, a frame step
// that calls the scripts as the engine does. No renderer, no gravity, no vehicle physics, and no
// collision detection: the host sends the collision and trigger messages itself.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public struct Vector2 {
	public float x, y;
	public Vector2(float x, float y) { this.x = x; this.y = y; }
	public static Vector2 zero => new Vector2(0, 0);
}

public struct Vector3 {
	public float x, y, z;
	public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	public static Vector3 zero => new Vector3(0, 0, 0);
	public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
	internal float this[int axis] => axis == 0 ? x : axis == 1 ? y : z;
	public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
	public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
	public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
	public override string ToString() => $"({x:0.0}, {y:0.0}, {z:0.0})";
}

public struct Quaternion {
	public float x, y, z, w;
	public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
	public static Quaternion identity => new Quaternion(0, 0, 0, 1);
	// Turns +z toward forward with y kept up: a turn about y, then a tilt about x.
	public static Quaternion LookRotation(Vector3 forward) {
		float turn = MathF.Atan2(forward.x, forward.z) / 2;
		float tilt = -MathF.Atan2(forward.y, MathF.Sqrt(forward.x * forward.x + forward.z * forward.z)) / 2;
		float st = MathF.Sin(turn), ct = MathF.Cos(turn), sl = MathF.Sin(tilt), cl = MathF.Cos(tilt);
		return new Quaternion(ct * sl, st * cl, -st * sl, ct * cl);
	}
	public static Vector3 operator *(Quaternion q, Vector3 v) {
		var u = new Vector3(q.x, q.y, q.z);
		var t = Cross(u, v) * 2;
		return v + t * q.w + Cross(u, t);
	}
	static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
}

public static class Mathf {
	public const float Rad2Deg = 180 / MathF.PI;
	public static float Atan2(float y, float x) => MathF.Atan2(y, x);
	public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
	public static float Abs(float f) => MathF.Abs(f);
	public static float Ceil(float f) => MathF.Ceiling(f);
	public static float Max(float a, float b) => MathF.Max(a, b);
}

public static class Random {
	static readonly System.Random generator = new System.Random();
	public static float value => (float)generator.NextDouble();
}

public static class Time {
	public static float time { get; internal set; }
	public static float deltaTime { get; internal set; }
}

public static class Debug {
	public static void Log(object message) => Console.WriteLine(message);
	public static void DrawLine(Vector3 start, Vector3 end) { }
}

public class HideInInspector : Attribute { }

public class WaitForSeconds {
	internal readonly float seconds;
	public WaitForSeconds(float seconds) { this.seconds = seconds; }
}

public class Object {
	public virtual string name { get; set; }
	// Set by DontDestroyOnLoad: the object is kept when another scene loads.
	public bool keptOnLoad { get; private set; }

	// Clones a GameObject with all its components; the copy is in the scene, so its scripts run.
	public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
		var source = (GameObject)original;
		var copy = new GameObject(source.name + "(Clone)") { layer = source.layer };
		copy.components.Clear();
		foreach (var component in source.components) {
			var clone = (Component)component.MemberwiseClone();
			clone.gameObject = copy;
			copy.components.Add(clone);
		}
		copy.transform.position = position;
		copy.transform.rotation = rotation;
		return copy;
	}
	public static void Destroy(Object obj, float t) => Engine.DestroyLater(obj, t);
	public static void DontDestroyOnLoad(Object target) => target.keptOnLoad = true;
}

public class GameObject : Object {
	internal readonly List<Component> components = new List<Component>();
	public int layer;
	public bool activeSelf { get; private set; } = true;
	public GameObject(string name) {
		this.name = name;
		AddComponent<Transform>();
		Engine.Scene.Add(this);
	}
	public void SetActive(bool value) => activeSelf = value;
	public T AddComponent<T>() where T : Component, new() {
		var component = new T { gameObject = this };
		components.Add(component);
		return component;
	}
	public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
	public Transform transform => (Transform)components[0];
	public Rigidbody rigidbody => (Rigidbody)GetComponent(typeof(Rigidbody));
}

public class Component : Object {
	public GameObject gameObject { get; internal set; }
	public override string name { get => gameObject.name; set => gameObject.name = value; }
	public Transform transform => gameObject.transform;
	public Rigidbody rigidbody => gameObject.rigidbody;
	public Collider collider => (Collider)GetComponent(typeof(Collider));
	public Component GetComponent(Type type) => gameObject.GetComponent(type);
}

public class Behaviour : Component {
	public bool enabled = true;
}

public class MonoBehaviour : Behaviour {
	public void StartCoroutine(IEnumerator routine) => Engine.Resume(routine);
}

public class Transform : Component {
	public Vector3 position;
	public Quaternion rotation = Quaternion.identity;
	public Vector3 localEulerAngles;
	public Vector3 forward => rotation * new Vector3(0, 0, 1);
	public Vector3 InverseTransformPoint(Vector3 point) => new Quaternion(-rotation.x, -rotation.y, -rotation.z, rotation.w) * (point - position);
}

public class Rigidbody : Component {
	public Vector3 velocity, centerOfMass, inertiaTensor;
	public Quaternion inertiaTensorRotation;
	public float drag, mass = 1;
	public bool useGravity = true;
	public Vector3 position => transform.position;
	// A force held for one step: the velocity changes by force / mass * deltaTime, along the body's rotation.
	public void AddRelativeForce(float x, float y, float z) => velocity = velocity + transform.rotation * new Vector3(x, y, z) * (Time.deltaTime / mass);
	public void MoveRotation(Quaternion rot) => transform.rotation = rot;
}

// An axis-aligned box of this size around its object's position, for Physics.Raycast.
public class Collider : Component {
	public Vector3 size = new Vector3(1, 1, 1);
}

public class Collision {
	public Collider collider;
	public ContactPoint[] contacts = new ContactPoint[0];
}

public struct ContactPoint {
	public Collider thisCollider;
}

public struct RaycastHit {
	public Collider collider;
}

public static class Physics {
	// The nearest collider on the mask's layers that the ray enters within maxDistance.
	public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask) {
		var unit = direction * (1 / direction.magnitude);
		hitInfo = new RaycastHit();
		float nearest = maxDistance;
		foreach (var c in Engine.Active<Collider>().Where(c => (layerMask & 1 << c.gameObject.layer) != 0)) {
			float enter = 0, exit = float.MaxValue;
			for (int axis = 0; axis < 3; axis++) {
				float low = (c.transform.position[axis] - c.size[axis] / 2 - origin[axis]) / unit[axis];
				float high = (c.transform.position[axis] + c.size[axis] / 2 - origin[axis]) / unit[axis];
				enter = Math.Max(enter, Math.Min(low, high));
				exit = Math.Min(exit, Math.Max(low, high));
			}
			if (enter <= exit && enter <= nearest) {
				nearest = enter;
				hitInfo.collider = c;
			}
		}
		return hitInfo.collider != null;
	}
}

public class AudioSource : Behaviour {
	public bool isPlaying { get; private set; }
	public float pitch = 1;
	public void Play() {
		isPlaying = true;
		Debug.Log(name + " plays");
	}
	public void Pause() => isPlaying = false;
	public void Stop() => isPlaying = false;
}

public class Camera : Behaviour { }

// Kept as key=value lines in a small text file; setting path reads them anew from that file.
public static class PlayerPrefs {
	static string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
	static Dictionary<string, int> prefs;
	public static string path { get => file; set { file = value; prefs = null; } }
	static Dictionary<string, int> Prefs => prefs ??= File.Exists(file)
		? File.ReadAllLines(file).Select(line => line.Split('=')).ToDictionary(pair => pair[0], pair => int.Parse(pair[1]))
		: new Dictionary<string, int>();
	public static bool HasKey(string key) => Prefs.ContainsKey(key);
	public static int GetInt(string key) => Prefs.TryGetValue(key, out var value) ? value : 0;
	public static void SetInt(string key, int value) => Prefs[key] = value;
	public static void Save() => File.WriteAllLines(file, Prefs.Select(pair => pair.Key + "=" + pair.Value));
}

public enum KeyCode { Escape }

// The host sets a key pressed, a key released or a click for one step.
public static class Input {
	public static string keyDown;
	public static KeyCode? keyUp;
	public static Vector2? click;
	public static bool GetKeyDown(string name) => keyDown == name;
	public static bool GetKeyUp(KeyCode key) => keyUp == key;
}

public struct Rect {
	public float x, y, width, height;
	public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	public bool Contains(Vector2 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
}

public class GUIStyle { }

public static class GUI {
	// Pressed when this step's click falls in the button.
	public static bool Button(Rect position, string text, GUIStyle style) => Input.click is Vector2 point && position.Contains(point);
}

public static class Screen {
	public static int width = 960, height = 640;
}

// The host's side: the scene, and one frame step that calls the scripts as the engine does.
public static class Engine {
	public static readonly List<GameObject> Scene = new List<GameObject>();
	static readonly HashSet<Behaviour> seen = new HashSet<Behaviour>();
	static readonly List<(IEnumerator routine, float due)> routines = new List<(IEnumerator, float)>();
	static readonly List<(Object target, float due)> destroys = new List<(Object, float)>();

	public static void Step(float seconds) {
		Time.deltaTime = seconds;
		Time.time += seconds;
		var live = Active<Behaviour>().Where(b => b.enabled).ToList();
		var fresh = live.Where(seen.Add).ToList();
		Call(fresh, "Awake");
		Call(fresh, "Start");
		Call(live, "FixedUpdate");
		Call(live, "Update");
		foreach (var r in routines.Where(r => r.due <= Time.time).ToList()) {
			routines.Remove(r);
			Resume(r.routine);
		}
		Call(live, "OnGUI");
		foreach (var d in destroys.Where(d => d.due <= Time.time).ToList()) {
			destroys.Remove(d);
			Scene.Remove(d.target as GameObject);
		}
		foreach (var body in Active<Rigidbody>()) {
			body.velocity = body.velocity * Math.Max(0, 1 - body.drag * seconds);
			body.transform.position = body.transform.position + body.velocity * seconds;
		}
		Input.keyDown = null;
		Input.keyUp = null;
		Input.click = null;
	}

	public static void Reset() {
		Scene.Clear();
		seen.Clear();
		routines.Clear();
		destroys.Clear();
		Time.time = 0;
	}

	// The components of type T on the active objects of the scene.
	internal static IEnumerable<T> Active<T>() => Scene.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<T>();

	static void Call(List<Behaviour> behaviours, string message) {
		foreach (var b in behaviours)
			b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)
				?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, null, null);
	}

	// Runs a coroutine to its next yield; after WaitForSeconds it is due again that much later.
	internal static void Resume(IEnumerator routine) {
		if (routine.MoveNext())
			routines.Add((routine, Time.time + (routine.Current is WaitForSeconds wait ? wait.seconds : 0)));
	}

	internal static void DestroyLater(Object target, float seconds) => destroys.Add((target, Time.time + seconds));
}
