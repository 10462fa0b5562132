// Stand-in for the iTween plug-in, which no registry serves: MoveTo, ScaleTo, RotateTo and
// ScaleUpdate with the keys the game's scripts pass. Every easetype runs on one linear curve.
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// One running tween, a component on its target, so the frame loop runs it and it goes when its
/// object goes.
/// </summary>
public class iTween : MonoBehaviour {

	public enum LoopType { none, pingPong }

	public enum EaseType { linear, spring, easeInElastic }

	string type;
	Hashtable args;
	Vector3 from, to;
	float elapsed;
	float duration = -1f;

	public static Hashtable Hash (params object[] args) {
		Hashtable table = new Hashtable ();
		for (int i = 0; i + 1 < args.Length; i += 2)
			table [args [i]] = args [i + 1];
		return table;
	}

	public static void MoveTo (GameObject target, Hashtable args) {
		Launch (target, args, "move");
	}

	public static void ScaleTo (GameObject target, Hashtable args) {
		Launch (target, args, "scale");
	}

	public static void RotateTo (GameObject target, Hashtable args) {
		Launch (target, args, "rotate");
	}

	/// <summary>Sets the scale at once; meant to be called every frame.</summary>
	public static void ScaleUpdate (GameObject target, Hashtable args) {
		target.transform.localScale = (Vector3)args ["scale"];
	}

	/// <summary>A new tween of the same kind on the same object replaces the running one.</summary>
	static void Launch (GameObject target, Hashtable args, string type) {
		foreach (iTween running in target.GetComponents<iTween> ())
			if (running.type == type)
				Destroy (running);
		iTween tween = target.AddComponent<iTween> ();
		tween.type = type;
		tween.args = args;
	}

	float Value (string key, float absent) {
		return args.Contains (key) ? Convert.ToSingle (args [key]) : absent;
	}

	void Update () {
		elapsed += Time.deltaTime;
		float delay = Value ("delay", 0f);
		if (elapsed < delay)
			return;
		if (duration < 0f) {
			from = Get ();
			to = type == "move" ? new Vector3 (Value ("x", from.x), Value ("y", from.y), from.z)
				: type == "scale" ? (Vector3)args ["scale"]
				: new Vector3 (from.x, from.y, Value ("z", from.z));
			Vector3 way = to - from;
			float distance = (float)Math.Sqrt (way.x * way.x + way.y * way.y + way.z * way.z);
			duration = args.Contains ("speed") ? distance / Value ("speed", 1f) : Value ("time", 1f);
		}
		float done = duration > 0f ? (elapsed - delay) / duration : 1f;
		if (done < 1f) {
			Set (from + new Vector3 ((to.x - from.x) * done, (to.y - from.y) * done, (to.z - from.z) * done));
			return;
		}
		Set (to);
		if (args ["looptype"] is LoopType && (LoopType)args ["looptype"] == LoopType.pingPong) {
			Vector3 back = from;
			from = to;
			to = back;
			elapsed = delay;
			return;
		}
		Destroy (this);
		if (args.Contains ("oncomplete"))
			(args ["oncompletetarget"] as GameObject ?? gameObject).SendMessage ((string)args ["oncomplete"]);
	}

	Vector3 Get () {
		return type == "move" ? transform.position : type == "scale" ? transform.localScale : transform.eulerAngles;
	}

	void Set (Vector3 value) {
		if (type == "move")
			transform.position = value;
		else if (type == "scale")
			transform.localScale = value;
		else
			transform.eulerAngles = value;
	}
}
