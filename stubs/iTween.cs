// Stand-in for iTween, a tween library that no registry serves: MoveTo, ScaleTo and RotateTo run
// as a component on their object over the following frames, with the keys the game passes.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum EaseType { linear, easeOutBack }
	string kind;
	Hashtable args;
	Vector3 from, to;
	float elapsed;
	bool running;

	public static Hashtable Hash(params object[] args) {
		Hashtable table = new Hashtable();
		for (int i = 0; i < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "position", args); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, "rotation", args); }

	public static void StopByName(GameObject target, string name) {
		target.components.RemoveAll(c => c is iTween && Equals(((iTween)c).args["name"], name));
	}

	/// <summary>A new tween replaces the one of the same kind running on the object.</summary>
	static void Launch(GameObject target, string kind, Hashtable args) {
		target.components.RemoveAll(c => c is iTween && ((iTween)c).kind == kind);
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
	}

	void Update () {
		// A missing time counts as zero here, ending the tween on its first frame; iTween defaults
		// to one second.
		float delay = Number("delay"), time = Number("time");
		elapsed += Time.deltaTime;
		if (elapsed < delay) return;
		if (!running) {
			running = true;
			from = to = Value();
			if (args.ContainsKey(kind)) to = (Vector3)args[kind];
			if (args.ContainsKey("x")) to.x = Number("x");
			if (args.ContainsKey("y")) to.y = Number("y");
		}
		bool done = elapsed - delay >= time;
		float t = done ? 1 : (elapsed - delay) / time;
		// Eases other than easeOutBack, even none given, run linear here; iTween's default is
		// easeOutExpo.
		if (Equals(args["easeType"], EaseType.easeOutBack)) t = (t - 1) * (t - 1) * (2.70158f * (t - 1) + 1.70158f) + 1;
		Apply(done ? to : from + (to - from) * t);
		if (done) gameObject.components.Remove(this);
	}

	float Number(string key) {
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : 0;
	}

	bool local { get { return Equals(args["islocal"], true); } }

	Vector3 Value() {
		if (kind == "scale") return transform.localScale;
		if (kind == "rotation") return transform.eulerAngles;
		return local ? transform.localPosition : transform.position;
	}

	void Apply(Vector3 v) {
		if (kind == "scale") transform.localScale = v;
		else if (kind == "rotation") transform.eulerAngles = v;
		else if (local) transform.localPosition = v;
		else transform.position = v;
	}
}
