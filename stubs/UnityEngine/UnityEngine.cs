// Plain stand-in for the Unity 4 engine: only what the scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		internal bool alive = true;
		public string name;
		public static void Destroy(Object obj) {
			obj.alive = false;
			// Unlike Unity, which destroys at the end of the frame, this marks the object dead at
			// once and detaches a component immediately.
			if (obj is Component) ((Component)obj).gameObject.components.Remove((Component)obj);
		}
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && o.alive; }
		public static bool operator ==(Object a, Object b) { return ReferenceEquals(a, b) || !a && !b; }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
	}

	public class GameObject : Object {
		public string tag;
		public Transform transform;
		internal List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
		}

		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			c.name = name;
			c.alive = true;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component {
			foreach (Component c in components) if (c is T) return (T)c;
			return null;
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public void SendMessage(string methodName, object value = null) {
			foreach (Component c in components.ToArray()) {
				// A message that no component handles does nothing here, while Unity's default
				// logs an error.
				MethodInfo m = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (m != null) m.Invoke(c, m.GetParameters().Length == 0 ? null : new object[] { value });
			}
		}
	}

	// Until AddComponent adds it, a component equals null.
	public class Component : Object {
		public GameObject gameObject;
		public Component() { alive = false; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
	}

	public class MonoBehaviour : Component {
		public static void print(object message) { Console.WriteLine(message); }
	}

	public class Transform : Component, IEnumerable {
		public Vector3 localPosition, localEulerAngles, up = new Vector3(0, 1, 0);
		Transform parentTransform;
		List<Transform> children = new List<Transform>();
		public Transform parent {
			get { return parentTransform; }
			// Unity removes the child from its old parent and accepts null; this setter keeps the
			// old link and throws on null.
			set { parentTransform = value; value.children.Add(this); }
		}
		public Vector3 position {
			// Only parent offsets add up; the rotation and scale that Unity applies are ignored.
			get { return parentTransform ? parentTransform.position + localPosition : localPosition; }
			set { localPosition = parentTransform ? value - parentTransform.position : value; }
		}
		public IEnumerator GetEnumerator() { return children.GetEnumerator(); }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public class Color {
		public static readonly Color white = new Color(), gray = new Color(), grey = gray;
	}

	public static class Mathf {
		public static float Abs(float f) { return Math.Abs(f); }
		public static float Repeat(float t, float length) { return t - (float)Math.Floor(t / length) * length; }
	}

	public static class Time { public static float fixedDeltaTime = 0.02f; }
	public static class Screen { public static bool showCursor; }

	// Set by the host.
	public static class Input {
		public static Hashtable axes = new Hashtable();
		public static Vector3 mousePosition;
		public static bool click;
		public static float GetAxis(string axisName) { return Convert.ToSingle(axes[axisName]); }
	}

	public static class PlayerPrefs {
		static Hashtable prefs = new Hashtable();
		public static int GetInt(string key) { return Convert.ToInt32(prefs[key]); }
		public static string GetString(string key) { return Convert.ToString(prefs[key]); }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static void SetString(string key, string value) { prefs[key] = value; }
		public static void DeleteAll() { prefs.Clear(); }
	}

	public static class Application {
		public static int loadedLevel;
		public static string loadedLevelName;
		public static bool isLoadingLevel, quit;
		public static void LoadLevel(int index) { loadedLevel = index; isLoadingLevel = true; }
		/// <summary>
		/// Unity changes the loaded name only once the load ends; here it changes at once, and the
		/// host loads on its next step.
		/// </summary>
		public static void LoadLevel(string name) { loadedLevelName = name; isLoadingLevel = true; }
		public static void Quit() { quit = true; }
	}

	public static class GUI {
		public static GUISkin skin;
		public static void DrawTexture(Rect position, Texture image) { }
		public static bool Button(Rect r, string text) {
			Vector3 p = Input.mousePosition;
			// Mouse y is compared with the rect unflipped, while Unity's GUI y runs down from the
			// top.
			return Input.click && p.x >= r.x && p.x < r.x + r.width && p.y >= r.y && p.y < r.y + r.height;
		}
	}

	public class GUISkin : Object { }
	public class Texture : Object { }
	public class AudioClip : Object { }
	public class Material : Object { public Color color = Color.white; }
	public class Renderer : Component { public Material material = new Material(); }
	public class TextMesh : Component { public string text; }
	public class Camera : Component { }
	public class Collider : Component { }
	public class Collision { public Collider collider; }

	public class ParticleSystem : Component {
		public int particleCount;
		public void Emit(int count) { particleCount += count; }
	}

	public enum WrapMode { Default, Loop }

	public class Animation : Component {
		public WrapMode wrapMode;
		public bool isPlaying;
		public void Play() { isPlaying = true; }
	}

	public class AudioSource : Component {
		public AudioClip clip;
		public bool loop, isPlaying;
		public void Play() { isPlaying = true; }
	}

	public struct WheelHit { public Vector3 point; }

	public class WheelCollider : Collider {
		public float radius, motorTorque, brakeTorque, rpm;
		public Vector3? ground; // null in the air
		public bool GetGroundHit(out WheelHit hit) {
			hit.point = ground.GetValueOrDefault();
			return ground.HasValue;
		}
	}
}
