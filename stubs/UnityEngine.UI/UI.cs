// Stand-in for Unity's UI (UnityEngine.UI), scene loading (UnityEngine.SceneManagement) and event system
// namespaces: not Unity itself. Written for this project; UI components hold their values as data, and a
// Button's click is wired as a scene would wire it (target, method name, argument).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
	}

	public sealed class Text : Graphic
	{
		public string text = "";
		public int fontSize = 14;
	}

	public sealed class Image : Graphic
	{
		public Sprite sprite;
	}

	public sealed class Slider : Behaviour
	{
		public float minValue, maxValue = 1f;
		float v;
		public float value { get => v; set => v = Mathf.Clamp(value, minValue, maxValue); }
	}

	public sealed class Button : Behaviour, ICloneFixup
	{
		public bool interactable = true;
		public ButtonClickedEvent onClick = new ButtonClickedEvent();
		void ICloneFixup.AfterClone(Dictionary<Object, Object> map) { onClick = onClick.Remapped(map); }

		public sealed class ButtonClickedEvent
		{
			readonly List<(Object target, string method, object arg)> calls = new List<(Object, string, object)>();
			/// <summary>What a scene's persistent listener holds: the target script or object, a method name and its argument.</summary>
			public void AddPersistent(Object target, string method, object arg = null) { calls.Add((target, method, arg)); }
			public void Invoke()
			{
				foreach (var (target, method, arg) in calls.ToList())
				{
					if (!target) continue;
					if (target is GameObject go && method == "SetActive") go.SetActive((bool)arg);
					else if (target is GameObject receiver) receiver.SendMessage(method, arg);
					else Engine.CallByName(target, method, arg, arg != null);
				}
			}
			internal ButtonClickedEvent Remapped(Dictionary<Object, Object> map)
			{
				var e = new ButtonClickedEvent();
				foreach (var c in calls) e.calls.Add((map.TryGetValue(c.target, out var m) ? m : c.target, c.method, c.arg));
				return e;
			}
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>The scene is built at the end of the frame, through the host's builder of that name.</summary>
		public static void LoadScene(string sceneName) { Engine.RequestScene(sceneName); }
	}
}

namespace UnityEngine.EventSystems
{
	public class EventSystem : Behaviour { }
}
