// Stand-in for the iTween plug-in (not the real one), written for this project: each tween is an
// iTween component on the tweened GameObject, run by the engine's Update and gone with its object.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { easeInSine, easeOutSine, linear }
	public enum LoopType { none, loop, pingPong }

	// Running tweens; a tween whose Hashtable leaves this list stops at its next update.
	public static List<Hashtable> tweens = new List<Hashtable>();

	Hashtable args;
	string type;
	float time, runningTime;
	bool reverse, started, paused;
	EaseType ease;
	LoopType loop;
	float from, to;
	Vector3 start, amount;
	Vector3[] path;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable h = new Hashtable();
		// A trailing odd argument is dropped, unlike iTween, which logs an error and returns null
		// for an odd count.
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			h[args[i]] = args[i + 1];
		}
		return h;
	}

	public static void ValueTo(GameObject target, Hashtable args) { Launch(target, args, "value"); }
	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, "move"); }
	public static void ShakePosition(GameObject target, Hashtable args) { Launch(target, args, "shake"); }

	static void Launch(GameObject target, Hashtable args, string type)
	{
		tweens.RemoveAll(h => (GameObject)h["target"] == null);
		if (type != "value")
		{
			// As iTween: an identical tween already running wins, a different one of the same type is replaced.
			foreach (iTween old in On(target, type))
			{
				if (Same(old.args, args)) return;
				Stop(old);
			}
		}
		Hashtable a = (Hashtable)args.Clone();
		a["type"] = type;
		a["target"] = target;
		iTween tween = target.AddComponent<iTween>();
		a["tween"] = tween;
		tween.args = a;
		tween.type = type;
		tween.time = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1f;
		// Without easetype the tween is linear, unlike iTween, whose default ease is easeOutExpo.
		tween.ease = args.ContainsKey("easetype") ? (EaseType)args["easetype"] : EaseType.linear;
		tween.loop = args.ContainsKey("looptype") ? (LoopType)args["looptype"] : LoopType.none;
		if (type == "value")
		{
			tween.from = Convert.ToSingle(args["from"]);
			tween.to = Convert.ToSingle(args["to"]);
		}
		tweens.Insert(0, a);
	}

	static bool Same(Hashtable old, Hashtable args)
	{
		if (old.Count - 3 != args.Count) return false;
		foreach (DictionaryEntry e in args)
		{
			if (!old.ContainsKey(e.Key) || !object.Equals(old[e.Key], e.Value)) return false;
		}
		return true;
	}

	// Running tweens on target whose type starts with the given one ("" for all).
	static List<iTween> On(GameObject target, string type)
	{
		List<iTween> list = new List<iTween>();
		foreach (Hashtable h in tweens)
		{
			if ((target == null || (GameObject)h["target"] == target) && ((string)h["type"]).StartsWith(type.ToLower()))
			{
				list.Add((iTween)h["tween"]);
			}
		}
		return list;
	}

	static void Stop(iTween tween)
	{
		tweens.Remove(tween.args);
		Destroy(tween);
	}

	public static void Stop(GameObject target, string type)
	{
		foreach (iTween t in On(target, type)) Stop(t);
	}

	public static void Stop(string type)
	{
		foreach (iTween t in On(null, type)) Stop(t);
	}

	public static void Pause(GameObject target)
	{
		foreach (iTween t in On(target, "")) t.paused = true;
	}

	public static void Resume(GameObject target)
	{
		foreach (iTween t in On(target, "")) t.paused = false;
	}

	void OnDestroy()
	{
		tweens.Remove(args);
	}

	bool Running { get { return tweens.Contains(args); } }

	void Update()
	{
		if (!Running)
		{
			Destroy(this);
			return;
		}
		if (paused) return;
		if (!started) TweenBegin();
		bool ignore = args.ContainsKey("ignoretimescale") && (bool)args["ignoretimescale"];
		runningTime += ignore ? Time.unscaledDeltaTime : Time.deltaTime;
		if (runningTime < time)
		{
			float t = runningTime / time;
			TweenApply(reverse ? 1f - t : t, false);
			return;
		}
		// The end of a run delivers its end value exactly.
		TweenApply(reverse ? 0f : 1f, true);
		if (!Running) return;
		if (loop == LoopType.none)
		{
			Stop(this);
			// Sends no oncompleteparams, unlike iTween, which passes them with the message.
			TweenSend("oncomplete", null);
			return;
		}
		runningTime = 0f;
		if (loop == LoopType.pingPong) reverse = !reverse;
	}

	bool IsLocal { get { return args.ContainsKey("islocal") && (bool)args["islocal"]; } }

	Vector3 Position
	{
		get { return IsLocal ? transform.localPosition : transform.position; }
		set { if (IsLocal) transform.localPosition = value; else transform.position = value; }
	}

	void TweenBegin()
	{
		started = true;
		start = Position;
		if (type == "shake")
		{
			amount = new Vector3(TweenAxis("x", 0f), TweenAxis("y", 0f), TweenAxis("z", 0f));
		}
		else if (type == "move")
		{
			List<Vector3> points = new List<Vector3>();
			points.Add(start);
			if (args.ContainsKey("path"))
			{
				Vector3[] given = (Vector3[])args["path"];
				points.AddRange(given);
				if (given[0] == start) points.RemoveAt(0);
			}
			else
			{
				points.Add(new Vector3(TweenAxis("x", start.x), TweenAxis("y", start.y), TweenAxis("z", start.z)));
			}
			path = points.ToArray();
		}
	}

	float TweenAxis(string key, float otherwise)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
	}

	void TweenApply(float t, bool end)
	{
		if (type == "value")
		{
			float value = end ? (t == 1f ? to : from) : from + (to - from) * TweenEase(t);
			TweenSend("onupdate", value);
		}
		else if (type == "move")
		{
			Position = end ? path[path.Length - 1] : TweenAlong(TweenEase(t));
		}
		else
		{
			// Random offsets shrinking towards the end, then back to the start.
			float left = 1f - t;
			Position = end ? start : start + new Vector3(
				UnityEngine.Random.Range(-amount.x, amount.x) * left,
				UnityEngine.Random.Range(-amount.y, amount.y) * left,
				UnityEngine.Random.Range(-amount.z, amount.z) * left);
		}
	}

	// A point along the path, each leg taking an equal share of the time.
	Vector3 TweenAlong(float t)
	{
		// Legs are straight lines here, unlike iTween, which moves along a curved spline through
		// the path points.
		int legs = path.Length - 1;
		int leg = Math.Min((int)(t * legs), legs - 1);
		float u = t * legs - leg;
		return path[leg] + (path[leg + 1] - path[leg]) * u;
	}

	float TweenEase(float t)
	{
		switch (ease)
		{
			case EaseType.easeInSine: return 1f - (float)Math.Cos(t * Math.PI / 2);
			case EaseType.easeOutSine: return (float)Math.Sin(t * Math.PI / 2);
			default: return t;
		}
	}

	void TweenSend(string key, object value)
	{
		if (!args.ContainsKey(key)) return;
		GameObject receiver = args.ContainsKey(key + "target") ? (GameObject)args[key + "target"] : gameObject;
		if (value == null) receiver.SendMessage((string)args[key]);
		else receiver.SendMessage((string)args[key], value);
	}
}
