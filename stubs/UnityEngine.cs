// Stand-in for the Unity engine (UnityEngine), which is not on this machine and is not rebuilt here.
// It holds only the members that the game scripts call, plus Host and the settable input, screen
// and platform fields with which a host builds a scene, feeds input and runs frames. Nothing is
// drawn or heard: an AudioSource played with a clip just counts as playing until it is stopped.
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);
		public static Vector3 operator +(Vector3 a, Vector3 b) => (N.Vector3)a + (N.Vector3)b;
		public static Vector3 operator -(Vector3 a, Vector3 b) => (N.Vector3)a - (N.Vector3)b;
		public static Vector3 operator *(Vector3 a, float d) => (N.Vector3)a * d;
		public static float Distance(Vector3 a, Vector3 b) => N.Vector3.Distance(a, b);
		public static Vector3 ClampMagnitude(Vector3 v, float maxLength)
		{
			float length = ((N.Vector3)v).Length();
			return length > maxLength ? v * (maxLength / length) : v;
		}
		public static implicit operator N.Vector3(Vector3 v) => new N.Vector3(v.x, v.y, v.z);
		public static implicit operator Vector3(N.Vector3 v) => new Vector3(v.X, v.Y, v.Z);
		public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public class GameObject
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();
		readonly List<Component> components = new List<Component>();
		public string name, tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public readonly Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}
		public static GameObject Find(string name) => scene.FirstOrDefault(o => o.activeSelf && o.name == name);
		public static GameObject FindWithTag(string tag) => scene.FirstOrDefault(o => o.activeSelf && o.tag == tag);
		public void SetActive(bool value) => activeSelf = value;
		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}
		public T GetComponent<T>() => GetComponents<T>().FirstOrDefault();
		public T[] GetComponents<T>() => components.OfType<T>().ToArray();
	}

	public class Component
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, started;
	}

	/// <summary>Position and rotation; directions are turned by the rotation, angles are in degrees.</summary>
	public class Transform : Component
	{
		const float Deg2Rad = MathF.PI / 180;
		public Vector3 position;
		N.Quaternion rotation = N.Quaternion.Identity;

		public Vector3 up => TransformDirection(Vector3.up);
		public Vector3 forward => TransformDirection(Vector3.forward);
		public Vector3 right => TransformDirection(new Vector3(1, 0, 0));
		public Vector3 TransformDirection(Vector3 direction) => N.Vector3.Transform(direction, rotation);
		// Turns by z, then x, then y degrees about the object's own axes.
		public void Rotate(Vector3 eulers) =>
			rotation *= N.Quaternion.CreateFromYawPitchRoll(eulers.y * Deg2Rad, eulers.x * Deg2Rad, eulers.z * Deg2Rad);
		// Forward points at the target, with no roll about it.
		public void LookAt(Transform target)
		{
			var d = N.Vector3.Normalize(target.position - position);
			rotation = N.Quaternion.CreateFromYawPitchRoll(MathF.Atan2(d.X, d.Z), -MathF.Asin(d.Y), 0);
		}
		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			var turn = N.Quaternion.CreateFromAxisAngle(N.Vector3.Normalize(axis), angle * Deg2Rad);
			position = point + (Vector3)N.Vector3.Transform(position - point, turn);
			rotation = turn * rotation;
		}
	}

	public class AudioClip { }
	public class Texture { }
	public class Material { public Texture mainTexture; }
	public class Renderer : Component { public Material material = new Material(); }

	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool loop, playOnAwake, isPlaying;
		public float volume = 1;
		/// <summary>How many times Play was called: the stand-in's record in place of a sound device.</summary>
		public int playCount;
		public void Play() { isPlaying = clip != null; playCount++; }
		public void Stop() => isPlaying = false;
	}

	public class CharacterController : Component
	{
		// No colliders here: the whole motion is made.
		public void Move(Vector3 motion) => transform.position += motion;
	}

	public class AnimationState { public float speed = 1; }

	public class Animation : Component
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string playing;
		public void Play(string animation) => playing = animation;
		public bool IsPlaying(string animation) => playing == animation;
		public AnimationState this[string animation] =>
			states.TryGetValue(animation, out var state) ? state : states[animation] = new AnimationState();
	}

	/// <summary>A texture on the screen: placed at its object's position in screen fractions, its
	/// rectangle offset and sized in pixels by pixelInset.</summary>
	public class GUITexture : Component
	{
		public Rect pixelInset;
		public bool HitTest(Vector3 screenPosition)
		{
			float left = transform.position.x * Screen.width + pixelInset.x;
			float bottom = transform.position.y * Screen.height + pixelInset.y;
			return screenPosition.x >= left && screenPosition.x <= left + pixelInset.width
				&& screenPosition.y >= bottom && screenPosition.y <= bottom + pixelInset.height;
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime = 0.02f;
	}

	public static class Screen
	{
		public static int width = 800, height = 480;
	}

	public enum RuntimePlatform { WindowsPlayer, IPhonePlayer, Android }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.WindowsPlayer;
		/// <summary>The level last asked for. Scenes are not loaded here.</summary>
		public static string loadedLevelName;
		public static void LoadLevel(string name) => loadedLevelName = name;
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key) => ints.TryGetValue(key, out int value) ? value : 0;
		public static void SetInt(string key, int value) => ints[key] = value;
		public static void DeleteAll() => ints.Clear();
	}

	public enum KeyCode { Escape = 27, Mouse0 = 323 }
	public enum TouchPhase { Moved, Ended }

	public struct Touch
	{
		public Vector2 position;
		public int fingerId;
		public TouchPhase phase;
	}

	/// <summary>Set by the host before a frame. Keys and mouse buttons pressed or released are
	/// cleared after it; touches and the mouse position stay until the host changes them.</summary>
	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static Vector3 mousePosition;
		public static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>(), released = new HashSet<KeyCode>();
		public static int touchCount => touches.Length;
		public static Touch GetTouch(int index) => touches[index];
		public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);
		public static bool GetMouseButtonDown(int button) => pressed.Contains(KeyCode.Mouse0 + button);
		public static bool GetMouseButtonUp(int button) => released.Contains(KeyCode.Mouse0 + button);
	}

	/// <summary>The engine's part: a new empty scene, and frames run on the behaviours of the
	/// active objects.</summary>
	public static class Host
	{
		public static void NewScene()
		{
			GameObject.scene.Clear();
			Input.touches = new Touch[0];
			Input.pressed.Clear();
			Input.released.Clear();
		}

		// Every pending Awake runs before any Start, then Update, as after a scene load.
		public static void RunFrames(int count)
		{
			for (int i = 0; i < count; i++) {
				var behaviours = GameObject.scene.Where(o => o.activeSelf).SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList();
				foreach (var b in behaviours.Where(b => !b.awoken)) { b.awoken = true; Call(b, "Awake"); }
				foreach (var b in behaviours.Where(b => !b.started && b.gameObject.activeSelf)) { b.started = true; Call(b, "Start"); }
				foreach (var b in behaviours.Where(b => b.gameObject.activeSelf)) Call(b, "Update");
				Input.pressed.Clear();
				Input.released.Clear();
			}
		}

		static void Call(MonoBehaviour behaviour, string method) =>
			behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
	}
}
