// Stand-in for Unity's built-in components and services (Time, Input, Application, PlayerPrefs, Resources,
// Animator, 2D colliders and bodies, renderers, Camera, Audio): not Unity itself. Written for this project;
// nothing is drawn or heard: each holds its state as data that the host and tests read.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static float time { get; private set; }
		public static float unscaledTime { get; private set; }
		public static float realtimeSinceStartup => unscaledTime;
		public static int frameCount { get; private set; }
		internal static void Reset() { timeScale = 1f; deltaTime = unscaledDeltaTime = time = unscaledTime = 0f; frameCount = 0; }
		internal static void Advance()
		{
			frameCount++;
			// Every frame lasts exactly 1/targetFrameRate seconds, or 1/30 when it is unset; Unity
			// measures the real frame time instead.
			unscaledDeltaTime = 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 30);
			deltaTime = unscaledDeltaTime * timeScale;
			time += deltaTime;
			unscaledTime += unscaledDeltaTime;
		}
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public struct Touch
	{
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
		public int fingerId;
	}

	public static class Input
	{
		static bool held, down, up;
		static Touch touch;
		internal static void Reset() { held = down = up = false; touch = new Touch(); }
		internal static void Set(TouchPhase phase, Vector2 pos)
		{
			touch.deltaPosition = phase == TouchPhase.Moved ? pos - touch.position : Vector2.zero;
			touch.position = pos;
			touch.phase = phase;
			if (phase == TouchPhase.Began) { held = true; down = true; }
			if (phase == TouchPhase.Ended) { held = false; up = true; }
		}
		internal static void EndFrame()
		{
			down = up = false;
			if (held) { touch.phase = TouchPhase.Stationary; touch.deltaPosition = Vector2.zero; }
		}
		public static bool GetMouseButton(int button) => button == 0 && held;
		public static bool GetMouseButtonDown(int button) => button == 0 && down;
		public static bool GetMouseButtonUp(int button) => button == 0 && up;
		public static Vector3 mousePosition => touch.position;
		public static int touchCount => held || up ? 1 : 0;
		/// <summary>
		/// There is only one touch and the index is ignored; Unity throws for an index at or beyond
		/// touchCount.
		/// </summary>
		public static Touch GetTouch(int index) => touch;
	}

	public enum SystemLanguage { Japanese, English, Chinese, Korean, French, German, Spanish, Unknown }
	public enum ScreenOrientation { Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation }

	public static class Application
	{
		public static int targetFrameRate = -1;
		/// <summary>Set by the host (English by default).</summary>
		public static SystemLanguage systemLanguage = SystemLanguage.English;
		public static string persistentDataPath = Path.GetTempPath();
		/// <summary>Nothing is drawn here: writes a blank file where the picture would go.</summary>
		public static void CaptureScreenshot(string filename)
		{
			File.WriteAllBytes(Path.Combine(persistentDataPath, filename), new byte[0]);
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 640 by 1136 and writable here; Unity reports the real screen size, read-only.
		/// </summary>
		public static int width = 640, height = 1136;
		public static ScreenOrientation orientation = ScreenOrientation.Portrait;
		public static bool autorotateToPortrait, autorotateToPortraitUpsideDown, autorotateToLandscapeLeft, autorotateToLandscapeRight;
	}

	public static class QualitySettings { public static int vSyncCount = 1; }

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine("[log] " + message); }
		public static void LogError(object message) { Console.Error.WriteLine("[error] " + message); }
	}

	/// <summary>Kept in one JSON file in Application.persistentDataPath, written at the end of a frame after a change.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, JsonElement> values = new Dictionary<string, JsonElement>();
		static bool dirty;
		static string FilePath => Path.Combine(Application.persistentDataPath, "playerprefs.json");
		internal static void Load()
		{
			values = File.Exists(FilePath) ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath)) : new Dictionary<string, JsonElement>();
			dirty = false;
		}
		internal static void Flush() { if (dirty) Save(); }
		public static void Save()
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllText(FilePath, JsonSerializer.Serialize(values));
			dirty = false;
		}
		static void Put(string key, object v) { values[key] = JsonSerializer.SerializeToElement(v); dirty = true; }
		public static void SetInt(string key, int value) { Put(key, value); }
		public static void SetFloat(string key, float value) { Put(key, value); }
		public static void SetString(string key, string value) { Put(key, value); }
		public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) && v.ValueKind == JsonValueKind.Number ? v.GetInt32() : defaultValue;
		public static float GetFloat(string key, float defaultValue = 0f) => values.TryGetValue(key, out var v) && v.ValueKind == JsonValueKind.Number ? v.GetSingle() : defaultValue;
		public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out var v) && v.ValueKind == JsonValueKind.String ? v.GetString() : defaultValue;
		public static bool HasKey(string key) => values.ContainsKey(key);
		public static void DeleteKey(string key) { dirty |= values.Remove(key); }
		public static void DeleteAll() { values.Clear(); dirty = true; }
	}

	/// <summary>ScriptableObjects come from Resources/&lt;path&gt;.json beside the program; art and sound are blank placeholders.</summary>
	public static class Resources
	{
		static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };
		public static T Load<T>(string path) where T : Object
		{
			// Gives a Sprite or AudioClip for any path, even one with no asset; Unity returns null
			// when nothing is found.
			if (typeof(T) == typeof(Sprite)) return new Sprite(path) as T;
			if (typeof(T) == typeof(AudioClip)) return new AudioClip(path) as T;
			string file = Path.Combine(Engine.ResourcesPath, path + ".json");
			if (!File.Exists(file)) return null;
			var asset = JsonSerializer.Deserialize<T>(File.ReadAllText(file), options);
			asset.name = Path.GetFileName(path);
			return asset;
		}
	}

	public sealed class Sprite : Object
	{
		public Sprite(string name) { this.name = name; }
	}

	public sealed class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public string sortingLayerName = "Default";
		public int sortingOrder;
	}

	public sealed class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public sealed class Camera : Behaviour
	{
		public float depth;
		public float orthographicSize = 5f;
		public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float h = orthographicSize, w = h * Screen.width / Screen.height;
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x / Screen.width * 2f - 1f) * w, c.y + (p.y / Screen.height * 2f - 1f) * h, p.z);
		}
	}

	public sealed class Canvas : Behaviour
	{
		public Camera worldCamera;
	}

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop, mute;
		public bool isPlaying { get; private set; }
		/// <summary>The last clip started with PlayOneShot, and how loud.</summary>
		public AudioClip lastOneShot;
		public float lastOneShotVolume;
		/// <summary>
		/// isPlaying stays true until Stop, because clips have no length here; in Unity it turns
		/// false when a non-looping clip ends.
		/// </summary>
		public void Play() { isPlaying = clip != null; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip c, float volumeScale = 1f) { lastOneShot = c; lastOneShotVolume = volumeScale * volume; }
	}

	/// <summary>Clips are data the host gives each prefab: a length and its animation events (time, method).</summary>
	public sealed class Animator : Behaviour, ICloneFixup
	{
		public sealed class Clip
		{
			public string name; public float length;
			public (float time, string method)[] events;
		}
		Dictionary<string, Clip> clips = new Dictionary<string, Clip>();
		public string defaultClip;
		Clip current;
		string pendingTrigger;
		float clipTime, lastTime;
		public string currentClip => current?.name;

		public void AddClip(string name, float length, params (float time, string method)[] events)
		{
			clips[name] = new Clip { name = name, length = length, events = events };
		}
		public void SetTrigger(string name)
		{
			// A trigger starts the clip of that name at once; in Unity it sets a parameter that
			// the state machine's transitions consume.
			if (isActiveAndEnabled) PlayClip(name); else pendingTrigger = name;
		}
		public void Play(string stateName, int layer = -1, float normalizedTime = 0f) { PlayClip(stateName); }
		void PlayClip(string name)
		{
			if (!clips.TryGetValue(name, out var c)) return;
			current = c; clipTime = 0f; lastTime = -1f;
		}
		internal override void OnEnabledByEngine()
		{
			string t = pendingTrigger ?? defaultClip; pendingTrigger = null;
			if (t != null) PlayClip(t);
		}
		internal void Advance(float dt)
		{
			if (current == null || !isActiveAndEnabled) return;
			var c = current;
			lastTime = clipTime == 0f && lastTime < 0f ? -1f : clipTime;
			clipTime += dt;
			foreach (var e in c.events)
				if (e.time > lastTime && e.time <= clipTime && current == c && isActiveAndEnabled) gameObject.SendMessage(e.method);
			if (current == c && clipTime >= c.length) current = null;
		}
		void ICloneFixup.AfterClone(Dictionary<Object, Object> map) { current = null; pendingTrigger = null; }
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		public Vector2 offset;
		public Rigidbody2D attachedRigidbody
		{
			get { for (var t = transform; t != null; t = t.parent) { var rb = t.GetComponent<Rigidbody2D>(); if (rb != null) return rb; } return null; }
		}
		internal virtual float Radius => -1f;
		internal virtual Vector2 Size => Vector2.zero;
		internal Vector2 Center => transform.TransformPoint(offset);  // the offset turns and scales with the object
		/// <summary>Axis-aligned bounds of the (rotated) box, or of the circle.</summary>
		internal (Vector2 min, Vector2 max) Bounds()
		{
			if (Radius >= 0f) { var r2 = new Vector2(WorldRadius, WorldRadius); return (Center - r2, Center + r2); }
			Vector3 s = transform.lossyScale;
			float w = Mathf.Abs(Size.x * s.x) / 2f, h = Mathf.Abs(Size.y * s.y) / 2f;
			float r = transform.eulerAngles.z * Mathf.Deg2Rad, c = Mathf.Abs(Mathf.Cos(r)), si = Mathf.Abs(Mathf.Sin(r));
			// A rotated box is tested by its axis-aligned bounding box, so it can overlap where
			// Unity's exact shape would not.
			var half = new Vector2(w * c + h * si, w * si + h * c);
			return (Center - half, Center + half);
		}
		internal float WorldRadius { get { Vector3 s = transform.lossyScale; return Radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Abs(s.y)); } }
		internal bool Overlaps(Collider2D o)
		{
			if (Radius >= 0f && o.Radius >= 0f) return (Center - o.Center).magnitude <= WorldRadius + o.WorldRadius;
			if (Radius >= 0f) return o.Touches(Center, WorldRadius);
			if (o.Radius >= 0f) return Touches(o.Center, o.WorldRadius);
			var a = Bounds(); var b = o.Bounds();
			return a.min.x <= b.max.x && b.min.x <= a.max.x && a.min.y <= b.max.y && b.min.y <= a.max.y;
		}
		bool Touches(Vector2 p, float radius)
		{
			var b = Bounds();
			var q = new Vector2(Mathf.Clamp(p.x, b.min.x, b.max.x), Mathf.Clamp(p.y, b.min.y, b.max.y));
			return (p - q).magnitude <= radius;
		}
	}

	public sealed class BoxCollider2D : Collider2D
	{
		public Vector2 size = Vector2.one;
		internal override Vector2 Size => size;
	}

	public sealed class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
		internal override float Radius => radius;
	}

	/// <summary>Held as its bounding box.</summary>
	public sealed class PolygonCollider2D : Collider2D
	{
		public Vector2 size = Vector2.one;
		internal override Vector2 Size => size;
	}

	public enum ForceMode2D { Force, Impulse }

	public sealed class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float mass = 1f;
		/// <summary>
		/// Defaults to 0 here; Unity's default gravity scale is 1.
		/// </summary>
		public float gravityScale;
		public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
		{
			// Velocity changes at once, with Force scaled by a fixed 0.02-second step; Unity
			// applies forces during the next physics step.
			velocity += force / mass * (mode == ForceMode2D.Force ? 0.02f : 1f);
		}
	}

	public sealed class Collision2D
	{
		public Collider2D collider { get; }
		public GameObject gameObject => collider.gameObject;
		public Transform transform => collider.transform;
		internal Collision2D(Collider2D other) { collider = other; }
	}
}
