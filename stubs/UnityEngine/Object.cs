// Stand-in for Unity's object model (Object, GameObject, Component, Transform, Behaviour, MonoBehaviour):
// not Unity itself. Written for this project: the members its scripts use, run by Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		internal virtual bool Dead => destroyed;
		public virtual string name { get; set; }

		public static implicit operator bool(Object o) => !(o is null) && !o.Dead;
		public static bool operator ==(Object a, Object b)
		{
			bool an = a is null || a.Dead, bn = b is null || b.Dead;
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => o is Object b ? this == b : o is null && Dead;
		public override int GetHashCode() => base.GetHashCode();
		/// <summary>
		/// Gives only the name, unlike Unity, which appends the object's type in parentheses.
		/// </summary>
		public override string ToString() => name;

		public static T Instantiate<T>(T original) where T : Object => (T)Engine.Clone(original, null, null, null);
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Engine.Clone(original, position, rotation, null);
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)Engine.Clone(original, position, rotation, null);
		public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Engine.Clone(original, null, null, parent);
		public static void Destroy(Object obj, float t = 0f) { Engine.Destroy(obj, t); }
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target is Component c ? c.gameObject : target as GameObject;
			// Marks the root of whatever object is passed, unlike Unity, which acts only on root
			// objects or components on them and only warns for a child.
			go.transform.root.gameObject.keep = true;
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfFlag = true;
		internal bool asset;
		internal bool keep;
		internal long order;
		public string tag = "Untagged";
		public int layer;
		public Transform transform { get; }
		public GameObject gameObject => this;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.owner = this;
			components.Add(transform);
			Engine.Register(this);
		}

		public bool activeSelf => activeSelfFlag;
		public bool activeInHierarchy => !Dead && activeSelfFlag && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		internal bool IsAsset => transform.root.gameObject.asset;

		public void SetActive(bool value)
		{
			if (activeSelfFlag == value) return;
			bool was = activeInHierarchy;
			activeSelfFlag = value;
			// Deactivating notifies nothing in this stub, unlike Unity, which runs OnDisable on
			// the object's enabled scripts.
			if (!was && activeInHierarchy) Engine.Activated(this);
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			c.owner = this;
			components.Add(c);
			Engine.Added(c);
			return c;
		}
		public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault(c => !((Component)(object)c).destroyed);
		public Component GetComponent(Type type) => components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed);
		public T[] GetComponents<T>() where T : class => components.Where(c => !c.destroyed).OfType<T>().ToArray();
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) where T : class
		{
			var list = new List<T>();
			foreach (var t in transform.Walk())
				if (includeInactive || t.gameObject.activeInHierarchy) list.AddRange(t.gameObject.GetComponents<T>());
			return list.ToArray();
		}
		public T GetComponentInChildren<T>() where T : class => GetComponentsInChildren<T>().FirstOrDefault();

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			// The options argument is never read here, and inactive objects still get the message,
			// unlike Unity, which sends nothing to inactive objects and logs an error under
			// RequireReceiver when no script has the method.
			foreach (var c in components.ToArray())
				if (c is MonoBehaviour mb && !c.destroyed) Engine.CallByName(mb, methodName, value, value != null);
		}
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

		public static GameObject Find(string name)
		{
			// Matches the whole name only, unlike Unity, which reads a name containing '/' as a
			// path down the hierarchy.
			return Engine.Live().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}
		public static GameObject FindGameObjectWithTag(string tag) => Engine.Live().FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
		public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);
		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Live().Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
	}

	public class Component : Object
	{
		internal GameObject owner;
		internal override bool Dead => destroyed || owner == null || owner.destroyed;
		public GameObject gameObject => owner;
		public Transform transform => owner.transform;
		public override string name { get => owner.name; set => owner.name = value; }
		public string tag { get => owner.tag; set => owner.tag = value; }
		public T GetComponent<T>() where T : class => owner.GetComponent<T>();
		public Component GetComponent(Type type) => owner.GetComponent(type);
		public T[] GetComponents<T>() where T : class => owner.GetComponents<T>();
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) where T : class => owner.GetComponentsInChildren<T>(includeInactive);
		public T GetComponentInChildren<T>() where T : class => owner.GetComponentInChildren<T>();
		public void SendMessage(string methodName, object value = null) { owner.SendMessage(methodName, value); }
		public bool CompareTag(string t) => owner.tag == t;
	}

	public class Behaviour : Component
	{
		bool enabledFlag = true;
		public bool enabled
		{
			get => enabledFlag;
			// Only enabling calls into the engine; setting false calls no OnDisable here, unlike
			// Unity.
			set { if (enabledFlag == value) return; enabledFlag = value; if (value && !Dead && gameObject.activeInHierarchy) OnEnabledByEngine(); }
		}
		public bool isActiveAndEnabled => enabledFlag && !Dead && gameObject.activeInHierarchy;
		internal virtual void OnEnabledByEngine() { }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		internal override void OnEnabledByEngine() { if (awoken) Engine.CallByName(this, "OnEnable", null, false); }

		public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine, null);
		public Coroutine StartCoroutine(string methodName, object value = null)
		{
			var r = (IEnumerator)Engine.CallByName(this, methodName, value, value != null, false);
			return Engine.StartCoroutine(this, r, methodName);
		}
		public void StopCoroutine(Coroutine routine) { Engine.StopCoroutines(this, c => c == routine); }
		public void StopCoroutine(IEnumerator routine) { Engine.StopCoroutines(this, c => c.Holds(routine)); }
		public void StopCoroutine(string methodName) { Engine.StopCoroutines(this, c => c.methodName == methodName); }
		public void StopAllCoroutines() { Engine.StopCoroutines(this, c => true); }
		public void Invoke(string methodName, float time) { Engine.Invoke(this, methodName, time); }
		public void CancelInvoke() { Engine.CancelInvoke(this, null); }
		public void CancelInvoke(string methodName) { Engine.CancelInvoke(this, methodName); }
		public bool IsInvoking(string methodName) => Engine.IsInvoking(this, methodName);
		public static void print(object message) { Debug.Log(message); }
	}

	public sealed class Coroutine
	{
		internal readonly MonoBehaviour owner;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal readonly string methodName;
		internal float waitUntil = -1f;
		internal Coroutine waitFor;
		internal bool done;
		internal int lastFrame;
		internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName) { this.owner = owner; stack.Push(routine); this.methodName = methodName; }
		internal bool Holds(IEnumerator r) => stack.Contains(r);
	}

	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Transform : Component, IEnumerable
	{
		internal Transform parentT;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion localRotation = Quaternion.identity;

		public Transform parent { get => parentT; set => SetParent(value, true); }
		public Transform root => parentT == null ? this : parentT.root;
		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];
		public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();

		public void SetParent(Transform p, bool worldPositionStays = true)
		{
			Vector3 pos = position; Vector3 euler = eulerAngles; Vector3 scale = lossyScale;
			bool wasActive = gameObject.activeInHierarchy && !gameObject.IsAsset;
			parentT?.children.Remove(this);
			parentT = p;
			p?.children.Add(this);
			if (worldPositionStays)
			{
				position = pos; eulerAngles = euler;
				Vector3 ps = p == null ? Vector3.one : p.lossyScale;
				localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
			}
			if (!wasActive && !gameObject.IsAsset && gameObject.activeInHierarchy) Engine.Activated(gameObject);
		}
		static float Div(float a, float b) => b == 0f ? a : a / b;

		/// <summary>
		/// Only the z angles along the parent chain are summed, so position, right, up and
		/// Translate rotate in the XY plane alone, unlike Unity's full 3D rotation.
		/// </summary>
		float Angle => localRotation.eulerAngles.z + (parentT == null ? 0f : parentT.Angle);
		static Vector3 Rotate(Vector3 v, float deg)
		{
			float r = deg * Mathf.Deg2Rad, c = Mathf.Cos(r), s = Mathf.Sin(r);
			return new Vector3(v.x * c - v.y * s, v.x * s + v.y * c, v.z);
		}
		public Vector3 lossyScale
		{
			get { Vector3 p = parentT == null ? Vector3.one : parentT.lossyScale; return new Vector3(localScale.x * p.x, localScale.y * p.y, localScale.z * p.z); }
		}
		public Vector3 TransformPoint(Vector3 local)
		{
			Vector3 s = lossyScale;
			return position + Rotate(new Vector3(local.x * s.x, local.y * s.y, local.z * s.z), Angle);
		}
		public Vector3 position
		{
			get
			{
				if (parentT == null) return localPosition;
				Vector3 s = parentT.lossyScale;
				return parentT.position + Rotate(new Vector3(localPosition.x * s.x, localPosition.y * s.y, localPosition.z * s.z), parentT.Angle);
			}
			set
			{
				if (parentT == null) { localPosition = value; return; }
				Vector3 d = Rotate(value - parentT.position, -parentT.Angle), s = parentT.lossyScale;
				localPosition = new Vector3(Div(d.x, s.x), Div(d.y, s.y), Div(d.z, s.z));
			}
		}
		public Vector3 eulerAngles
		{
			get { Vector3 e = localRotation.eulerAngles; return new Vector3(e.x, e.y, Angle); }
			set { localRotation = Quaternion.Euler(value.x, value.y, value.z - (parentT == null ? 0f : parentT.Angle)); }
		}
		public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }
		public Quaternion rotation { get => Quaternion.Euler(eulerAngles); set => eulerAngles = value.eulerAngles; }
		public Vector3 right => Rotate(Vector3.right, Angle);
		public Vector3 up => Rotate(Vector3.up, Angle);
		public void Translate(Vector3 v) { position += Rotate(v, Angle); }
		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }

		public Transform Find(string path)
		{
			Transform t = this;
			foreach (var part in path.Split('/'))
			{
				t = t.children.FirstOrDefault(c => c.name == part && !c.Dead);
				if (t == null) return null;
			}
			return t;
		}
		[Obsolete("FindChild has been deprecated. Use Transform.Find instead")]
		public Transform FindChild(string path) => Find(path);
		internal IEnumerable<Transform> Walk()
		{
			yield return this;
			foreach (var c in children.ToList()) foreach (var d in c.Walk()) yield return d;
		}
	}

	public class ScriptableObject : Object
	{
		/// <summary>
		/// Calls new T() directly, so no Awake or OnEnable runs, unlike Unity, which runs them when
		/// the instance is created.
		/// </summary>
		public static T CreateInstance<T>() where T : ScriptableObject, new() => new T();
	}

	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class MultilineAttribute : Attribute { public MultilineAttribute() { } public MultilineAttribute(int l) { } }
}
