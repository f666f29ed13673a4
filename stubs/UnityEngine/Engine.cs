// Stand-in for the Unity engine's player loop: not Unity itself. It keeps the scene's objects, runs the
// life cycle (Awake, OnEnable, Start, Update, OnDestroy), coroutines, Invoke, animation events, 2D overlaps,
// Instantiate and Destroy, and loads scenes through builders that the host registers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<(MonoBehaviour owner, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
		static readonly List<(Object obj, float due)> delayed = new List<(Object, float)>();
		static readonly List<Object> pendingDestroy = new List<Object>();
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
		static readonly Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]>();
		static long nextOrder;
		static int building;
		static string pendingScene;
		/// <summary>Exceptions the scripts threw; logged and passed over as Unity does.</summary>
		public static readonly List<Exception> errors = new List<Exception>();
		public static string SceneName { get; private set; }
		public static string ResourcesPath = System.IO.Path.Combine(AppContext.BaseDirectory, "Resources");

		public static void RegisterScene(string name, Action build) { scenes[name] = build; }

		public static void Reset(string saveFolder)
		{
			foreach (var g in objects) { g.destroyed = true; foreach (var c in g.components) c.destroyed = true; }
			objects.Clear(); coroutines.Clear(); invokes.Clear(); delayed.Clear(); pendingDestroy.Clear(); touching.Clear(); errors.Clear();
			pendingScene = null; SceneName = null; building = 0;
			Time.Reset(); Input.Reset();
			Application.targetFrameRate = -1;
			Application.systemLanguage = SystemLanguage.English;
			Application.persistentDataPath = saveFolder;
			PlayerPrefs.Load();
		}

		internal static void Register(GameObject go) { go.order = nextOrder++; objects.Add(go); }
		internal static IEnumerable<GameObject> Live() => objects.Where(g => !g.Dead && !g.IsAsset);

		public static GameObject Asset(string name) => new GameObject(name) { asset = true };
		public static GameObject Child(GameObject parent, string name)
		{
			var go = new GameObject(name);
			go.transform.SetParent(parent.transform, false);
			return go;
		}
		public static GameObject Find(string name) => GameObject.Find(name);
		/// <summary>The scene's objects (and those kept across loads), in the order they were made.</summary>
		public static IEnumerable<GameObject> Objects => Live().ToList();

		// ---- life cycle ----
		static bool Quiet(GameObject go) => building > 0 || go.IsAsset || !go.activeInHierarchy;

		internal static void Added(Component c)
		{
			if (Quiet(c.gameObject)) return;
			if (c is MonoBehaviour mb) Wake(mb);
			if (c is Animator a) a.OnEnabledByEngine();
		}

		internal static void Activated(GameObject go)
		{
			if (Quiet(go)) return;
			foreach (var t in go.transform.Walk())
			{
				if (!t.gameObject.activeInHierarchy) continue;
				foreach (var c in t.gameObject.components.ToArray())
				{
					if (c is MonoBehaviour mb) { if (!mb.awoken) Wake(mb); else if (mb.enabled) CallByName(mb, "OnEnable", null, false); }
					else if (c is Animator a && a.enabled) a.OnEnabledByEngine();
				}
			}
		}

		static void Wake(MonoBehaviour mb)
		{
			if (mb.awoken || mb.Dead) return;
			mb.awoken = true;
			CallByName(mb, "Awake", null, false, true);
			if (mb.enabled && !mb.Dead) CallByName(mb, "OnEnable", null, false);
		}

		internal static object CallByName(object target, string name, object arg, bool hasArg, bool startCoroutine = true)
		{
			var t = target.GetType();
			if (!methods.TryGetValue((t, name), out var found))
			{
				var list = new List<MethodInfo>();
				for (var k = t; k != null && k != typeof(object); k = k.BaseType)
					list.AddRange(k.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(m => m.Name == name && m.GetParameters().Length <= 1));
				methods[(t, name)] = found = list.ToArray();
			}
			if (found.Length == 0) return null;
			var mi = found.FirstOrDefault(m => m.GetParameters().Length == (hasArg ? 1 : 0)) ?? found[0];
			var ps = mi.GetParameters();
			object[] args = ps.Length == 0 ? null : new[] { Convert(arg, ps[0].ParameterType) };
			try
			{
				var result = mi.Invoke(target, args);
				if (startCoroutine && result is IEnumerator e && target is MonoBehaviour mb) StartCoroutine(mb, e, name);
				return result;
			}
			catch (TargetInvocationException ex) { Fail(ex.InnerException); return null; }
		}

		internal static void Fail(Exception ex)
		{
			errors.Add(ex);
			Console.Error.WriteLine("[exception] " + ex);
		}

		static object Convert(object arg, Type type)
		{
			if (arg == null || type.IsInstanceOfType(arg)) return arg;
			if (type.IsEnum) return Enum.ToObject(type, arg);
			if (arg is IConvertible && (type.IsPrimitive || type == typeof(decimal))) return System.Convert.ChangeType(arg, type);
			return arg;
		}

		// ---- objects ----
		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation, Transform parent)
		{
			var srcGo = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			building++;
			var root = CloneTree(srcGo, map);
			foreach (var pair in map.ToList())
				if (pair.Key is Component sc && !(sc is Transform)) CopyFields(sc, (Component)pair.Value, map);
			building--;
			root.name = srcGo.name + "(Clone)";
			if (parent != null) root.transform.SetParent(parent, false);
			else root.transform.localPosition = srcGo.transform.position;
			if (position.HasValue) root.transform.position = position.Value;
			if (rotation.HasValue) root.transform.rotation = rotation.Value;
			Activated(root);
			return map[original];
		}

		static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
		{
			var go = new GameObject(src.name) { tag = src.tag, layer = src.layer, activeSelfFlag = src.activeSelfFlag };
			map[src] = go;
			go.transform.localPosition = src.transform.localPosition;
			go.transform.localScale = src.transform.localScale;
			go.transform.localRotation = src.transform.localRotation;
			map[src.transform] = go.transform;
			foreach (var c in src.components)
				if (!(c is Transform) && !c.destroyed) map[c] = go.AddComponent(c.GetType());
			foreach (var child in src.transform.children)
				CloneTree(child.gameObject, map).transform.SetParent(go.transform, false);
			return go;
		}

		static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
		{
			if (src is Behaviour sb && dst is Behaviour db) db.enabled = sb.enabled;
			bool script = src is MonoBehaviour;
			for (var k = src.GetType(); k != null && k != typeof(MonoBehaviour) && k != typeof(Behaviour) && k != typeof(Component); k = k.BaseType)
				foreach (var f in k.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (script && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
					if ((f.Attributes & FieldAttributes.NotSerialized) != 0 || f.IsInitOnly && script) continue;
					f.SetValue(dst, CopyValue(f.GetValue(src), map));
				}
			if (dst is ICloneFixup fix) fix.AfterClone(map);
		}

		internal static object CopyValue(object v, Dictionary<Object, Object> map)
		{
			switch (v)
			{
				case null: return null;
				case Object o: return map != null && map.TryGetValue(o, out var m) ? m : o;
				case string _: return v;
				case Array a:
					var na = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
					for (int i = 0; i < a.Length; i++) na.SetValue(CopyValue(a.GetValue(i), map), i);
					return na;
				// The clone gets the source's own dictionary instance, so both objects share it.
				// Unity does not serialize dictionaries, so a script cloned by Instantiate keeps
				// the dictionary its own field initializer made.
				case IDictionary _: return v;
				case IList l when v.GetType().IsGenericType:
					var nl = (IList)Activator.CreateInstance(v.GetType());
					foreach (var e in l) nl.Add(CopyValue(e, map));
					return nl;
			}
			var t = v.GetType();
			if (t.IsClass && (t.Attributes & TypeAttributes.Serializable) != 0 && !(v is Delegate))
			{
				var n = Activator.CreateInstance(t);
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public)) f.SetValue(n, CopyValue(f.GetValue(v), map));
				return n;
			}
			return v;
		}

		internal static void Destroy(Object obj, float t)
		{
			if (obj is null) return;
			if (t > 0f) delayed.Add((obj, Time.time + t));
			else if (!pendingDestroy.Contains(obj)) pendingDestroy.Add(obj);
		}

		static void DestroyNow(Object obj)
		{
			if (obj.Dead) return;
			if (obj is GameObject go)
			{
				var all = go.transform.Walk().ToList();
				foreach (var t in all)
					foreach (var c in t.gameObject.components.ToArray())
						if (c is MonoBehaviour mb && mb.awoken && !mb.destroyed) CallByName(mb, "OnDestroy", null, false);
				foreach (var t in all) { t.gameObject.destroyed = true; foreach (var c in t.gameObject.components) c.destroyed = true; }
				go.transform.parentT?.children.Remove(go.transform);
				objects.RemoveAll(g => g.destroyed);
			}
			else if (obj is Component c)
			{
				if (c is MonoBehaviour mb && mb.awoken) CallByName(mb, "OnDestroy", null, false);
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
			else obj.destroyed = true;
		}

		// ---- coroutines and Invoke ----
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
		{
			if (routine == null) return null;
			var c = new Coroutine(owner, routine, name);
			coroutines.Add(c);
			Advance(c);
			return c;
		}

		static void Advance(Coroutine c)
		{
			c.lastFrame = Time.frameCount;
			while (c.stack.Count > 0)
			{
				var top = c.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception ex) { Fail(ex); more = false; c.stack.Clear(); break; }
				if (!more) { c.stack.Pop(); continue; }
				switch (top.Current)
				{
					case WaitForSeconds w: c.waitUntil = Time.time + w.seconds; return;
					case Coroutine co: if (co.done) continue; c.waitFor = co; return;
					case IEnumerator e: c.stack.Push(e); continue;
					default: return;
				}
			}
			c.done = true;
			coroutines.Remove(c);
		}

		internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> which)
		{
			foreach (var c in coroutines.Where(c => c.owner == (object)owner && which(c)).ToList()) { c.done = true; coroutines.Remove(c); }
		}

		internal static void Invoke(MonoBehaviour owner, string method, float time) { invokes.Add((owner, method, Time.time + time)); }
		internal static void CancelInvoke(MonoBehaviour owner, string method) { invokes.RemoveAll(i => i.owner == (object)owner && (method == null || i.method == method)); }
		internal static bool IsInvoking(MonoBehaviour owner, string method) => invokes.Any(i => i.owner == (object)owner && i.method == method);

		// ---- frames ----
		const float Epsilon = 1e-4f;

		public static void Step()
		{
			Time.Advance();
			var scripts = StartPending();
			// Physics runs once per Step using that frame's deltaTime, and no FixedUpdate is ever
			// sent. Unity instead steps 2D physics on a fixed timestep, may run it zero or several
			// times in one frame, and calls FixedUpdate each time.
			Physics();
			foreach (var mb in scripts)
				if (mb.started && mb.isActiveAndEnabled) CallByName(mb, "Update", null, false);
			foreach (var i in invokes.ToList())
			{
				if (i.due > Time.time + Epsilon || !invokes.Remove(i) || i.owner.Dead) continue;
				CallByName(i.owner, i.method, null, false);
			}
			foreach (var c in coroutines.ToList())
			{
				if (c.done || c.lastFrame == Time.frameCount) continue;
				if (c.owner.Dead || !c.owner.gameObject.activeInHierarchy) { c.done = true; coroutines.Remove(c); continue; }
				if (c.waitUntil >= 0f) { if (Time.time + Epsilon < c.waitUntil) continue; c.waitUntil = -1f; }
				if (c.waitFor != null) { if (!c.waitFor.done) continue; c.waitFor = null; }
				Advance(c);
			}
			foreach (var a in Live().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Animator>()).ToList())
				a.Advance(Time.deltaTime);
			foreach (var d in delayed.Where(d => d.due <= Time.time + Epsilon).ToList()) { delayed.Remove(d); Destroy(d.obj, 0f); }
			while (pendingDestroy.Count > 0) { var o = pendingDestroy[0]; pendingDestroy.RemoveAt(0); DestroyNow(o); }
			coroutines.RemoveAll(c => c.owner.Dead);
			PlayerPrefs.Flush();
			Input.EndFrame();
			if (pendingScene != null) { var s = pendingScene; pendingScene = null; LoadScene(s); }
		}

		/// <summary>Runs Start on the active scripts that have not started yet; returns the active scripts.</summary>
		static List<MonoBehaviour> StartPending()
		{
			var scripts = Live().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
			foreach (var mb in scripts)
				if (!mb.started && mb.awoken && mb.isActiveAndEnabled) { mb.started = true; CallByName(mb, "Start", null, false); }
			return scripts;
		}

		public static void Wait(float seconds)
		{
			float end = Time.unscaledTime + seconds;
			do Step(); while (Time.unscaledTime + Epsilon < end);
		}

		internal static void RequestScene(string name) { pendingScene = name; }

		public static void LoadScene(string name)
		{
			if (!scenes.TryGetValue(name, out var build)) throw new ArgumentException("no scene named " + name);
			foreach (var go in Live().Where(g => g.transform.parent == null && !g.keep).ToList()) DestroyNow(go);
			touching.Clear();
			SceneName = name;
			building++;
			try { build(); }
			finally { building--; }
			foreach (var go in Live().Where(g => g.transform.parent == null).ToList()) Activated(go);
		}

		// ---- input ----
		public static void TouchDown(float x, float y) { Input.Set(TouchPhase.Began, new Vector2(x, y)); }
		public static void TouchMove(float x, float y) { Input.Set(TouchPhase.Moved, new Vector2(x, y)); }
		public static void TouchUp() { Input.Set(TouchPhase.Ended, Input.mousePosition); }

		public static bool Tap(string name)
		{
			StartPending();  // no input reaches a scene before its first frame's Starts
			var button = Live().Where(g => g.name == name && g.activeInHierarchy)
				.Select(g => g.GetComponent<UI.Button>()).FirstOrDefault(b => b != null && b.enabled && b.interactable);
			if (button == null) return false;
			button.onClick.Invoke();
			return true;
		}

		// ---- 2D physics: overlaps of enabled colliders, reported where a Rigidbody2D takes part ----
		static void Physics()
		{
			var active = Live().Where(g => g.activeInHierarchy).ToList();
			foreach (var rb in active.SelectMany(g => g.components.OfType<Rigidbody2D>()).ToList())
				rb.transform.position += (Vector3)(rb.velocity * Time.deltaTime);
			var cols = active.SelectMany(g => g.components.OfType<Collider2D>()).Where(c => c.enabled)
				.Select(c => (c, body: (object)c.attachedRigidbody, box: c.Bounds())).OrderBy(x => x.box.min.x).ToList();
			var now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < cols.Count; i++)
				for (int j = i + 1; j < cols.Count && cols[j].box.min.x <= cols[i].box.max.x; j++)
				{
					var (a, ra, ba) = cols[i];
					var (b, rb, bb) = cols[j];
					if (ra == rb || ReferenceEquals(a.gameObject, b.gameObject) || ba.min.y > bb.max.y || bb.min.y > ba.max.y) continue;
					if (a.Overlaps(b)) now.Add(a.gameObject.order <= b.gameObject.order ? (a, b) : (b, a));
				}
			foreach (var p in now) Report(p, touching.Contains(p) ? "Stay" : "Enter");
			foreach (var p in touching) if (!now.Contains(p) && !p.Item1.Dead && !p.Item2.Dead) Report(p, "Exit");
			touching = now;
		}

		static void Report((Collider2D a, Collider2D b) p, string phase)
		{
			bool trigger = p.a.isTrigger || p.b.isTrigger;
			Send(p.a, p.b, trigger, phase);
			Send(p.b, p.a, trigger, phase);
		}

		static void Send(Collider2D self, Collider2D other, bool trigger, string phase)
		{
			if (self.Dead || other.Dead) return;
			object arg = trigger ? other : new Collision2D(other);
			var body = self.attachedRigidbody;
			var targets = self.gameObject.components.AsEnumerable();
			if (body != null && body.gameObject != self.gameObject) targets = targets.Concat(body.gameObject.components);
			foreach (var mb in targets.OfType<MonoBehaviour>().ToList())
				if (!mb.Dead) CallByName(mb, (trigger ? "OnTrigger" : "OnCollision") + phase + "2D", arg, true);
		}
	}

	/// <summary>Stand-in components that fix up their own data after Instantiate copies them.</summary>
	internal interface ICloneFixup { void AfterClone(Dictionary<Object, Object> map); }
}
