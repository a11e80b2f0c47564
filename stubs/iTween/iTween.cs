// Small working replacement for iTween: MoveTo, ScaleTo and ValueTo over time, with the callbacks
// by method name (OnStart, OnUpdate, OnComplete and their targets); keys match in any case.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeInOutQuad, easeInOutSine, easeOutExpo }

	enum Kind { Move, Scale, Value }

	Kind kind;
	Hashtable args;
	Vector3 fromVector, toVector;
	float fromValue, toValue, duration, delay, elapsed;
	bool running;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, Kind.Move, args); }

	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, Kind.Scale, args); }

	public static void ValueTo(GameObject target, Hashtable args) { Launch(target, Kind.Value, args); }

	public static void Stop(GameObject target)
	{
		foreach (iTween t in target.GetComponentsInChildren(typeof(iTween), true)) if (t.gameObject == target) Destroy(t);
	}

	static void Launch(GameObject target, Kind kind, Hashtable args)
	{
		foreach (iTween old in target.GetComponentsInChildren(typeof(iTween), true))
			if (old.gameObject == target && old.kind == kind) DestroyImmediate(old);
		iTween t = (iTween)target.AddComponent(typeof(iTween));
		t.kind = kind;
		t.args = new Hashtable(StringComparer.OrdinalIgnoreCase);
		foreach (DictionaryEntry e in args) t.args[e.Key.ToString()] = e.Value;
		t.delay = Number("delay", t.args, 0);
	}

	static float Number(string key, Hashtable args, float otherwise)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
	}

	void Begin()
	{
		running = true;
		Vector3 current = kind == Kind.Scale ? transform.localScale : transform.position;
		fromVector = current;
		// Only position or scale, time, speed, delay, easetype and the callback keys are read;
		// islocal, looptype and x, y, z are ignored, so a move is always in world space and runs
		// once, unlike iTween.
		object to = args[kind == Kind.Scale ? "scale" : "position"];
		toVector = to is Transform t ? (kind == Kind.Scale ? t.localScale : t.position) : to is Vector3 v ? v : current;
		fromValue = Number("from", args, 0);
		toValue = Number("to", args, 0);
		duration = args.ContainsKey("speed") && !args.ContainsKey("time")
			? Vector3.Distance(fromVector, toVector) / Number("speed", args, 1)
			: Number("time", args, 1);
		Callback("onstart", null);
	}

	void Update()
	{
		if (delay > 0) { delay -= Time.deltaTime; return; }
		if (!running) Begin();
		elapsed += Time.deltaTime;
		float t = duration <= 0 ? 1 : Math.Min(1, elapsed / duration);
		float e = Ease(t);
		if (kind == Kind.Value) Callback("onupdate", fromValue + (toValue - fromValue) * e, true);
		else
		{
			Vector3 at = Vector3.Lerp(fromVector, toVector, e);
			if (kind == Kind.Scale) transform.localScale = at; else transform.position = at;
			Callback("onupdate", null);
		}
		if (t < 1) return;
		Destroy(this);
		Callback("oncomplete", null);
	}

	float Ease(float t)
	{
		// An easetype given as a string, which iTween also accepts, fails this cast here.
		EaseType type = args.ContainsKey("easetype") ? (EaseType)args["easetype"] : EaseType.easeOutExpo;
		switch (type)
		{
			case EaseType.linear: return t;
			case EaseType.easeInOutQuad: return t < 0.5f ? 2 * t * t : 1 - 2 * (1 - t) * (1 - t);
			case EaseType.easeInOutSine: return (float)(1 - Math.Cos(Math.PI * t)) / 2;
			default: return t >= 1 ? 1 : (float)(1 - Math.Pow(2, -10 * t));
		}
	}

	void Callback(string key, object value, bool hasValue = false)
	{
		if (!(args[key] is string method)) return;
		GameObject target = args[key + "target"] as GameObject ?? gameObject;
		if (args.ContainsKey(key + "params")) { value = args[key + "params"]; hasValue = true; }
		if (hasValue) target.SendMessage(method, value); else target.SendMessage(method);
	}
}
