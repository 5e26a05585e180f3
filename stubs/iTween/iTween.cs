// Stand-in for iTween: MoveTo (world "position" or "x"), ScaleTo ("scale") and ValueTo ("from"/"to" sent to "onupdate"),
// with Hash keys read case-insensitively: time, delay, looptype none|loop|pingpong, oncomplete/oncompletetarget.
// Easing is linear (the only easetype src passes). A hidden DontDestroyOnLoad driver advances the tweens over game time.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween
{
	static List<iTween> tweens = new List<iTween>();
	static Driver driver;

	class Driver : MonoBehaviour
	{
		void Update() { foreach (var t in tweens.ToArray()) if (tweens.Contains(t)) t.Step(Time.deltaTime); }
	}

	GameObject go;
	string kind;
	Hashtable args = new Hashtable();
	float time = 1, delay, elapsed, fa, fb;
	bool started;
	Vector3 a, b;

	public static Hashtable Hash(params object[] args)
	{
		var h = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args); }
	public static void ValueTo(GameObject target, Hashtable args) { Launch(target, "value", args); }

	// A new move or scale tween on the same object replaces the running one; value tweens run side by side.
	static void Launch(GameObject go, string kind, Hashtable raw)
	{
		if (!driver || !driver.gameObject) {
			tweens.Clear();
			var d = new GameObject("iTween");
			UnityEngine.Object.DontDestroyOnLoad(d);
			driver = d.AddComponent<Driver>();
		}
		var t = new iTween { go = go, kind = kind };
		foreach (DictionaryEntry e in raw) t.args[e.Key.ToString().ToLowerInvariant()] = e.Value;
		if (t.args.ContainsKey("time")) t.time = Convert.ToSingle(t.args["time"]);
		if (t.args.ContainsKey("delay")) t.delay = Convert.ToSingle(t.args["delay"]);
		if (kind != "value") tweens.RemoveAll(o => o.go == go && o.kind == kind);
		tweens.Add(t);
	}

	void Begin()
	{
		if (kind == "value") { fa = Convert.ToSingle(args["from"]); fb = Convert.ToSingle(args["to"]); return; }
		a = kind == "move" ? go.transform.position : go.transform.localScale;
		string key = kind == "move" ? "position" : "scale";
		b = args.ContainsKey(key) ? (Vector3)args[key] : a;
		if (args.ContainsKey("x")) b.x = Convert.ToSingle(args["x"]);
	}

	void Step(float dt)
	{
		if (!go) { tweens.Remove(this); return; }
		if (delay > 0) { delay -= dt; if (delay > 0) return; dt = -delay; delay = 0; }
		if (!started) { started = true; Begin(); }
		elapsed += dt;
		string loop = args.ContainsKey("looptype") ? args["looptype"].ToString().ToLowerInvariant() : "none";
		float u = time > 0 ? elapsed / time : 1;
		bool done = false;
		if (loop == "loop") u %= 1;
		else if (loop == "pingpong") { u %= 2; if (u > 1) u = 2 - u; }
		else if (u >= 1) { u = 1; done = true; }
		if (kind == "move") go.transform.position = a + (b - a) * u;
		else if (kind == "scale") go.transform.localScale = a + (b - a) * u;
		if (args["onupdate"] is string up) {
			if (kind == "value") go.SendMessage(up, fa + (fb - fa) * u);
			else go.SendMessage(up);
		}
		if (!done) return;
		tweens.Remove(this);
		if (args["oncomplete"] is string c) ((args["oncompletetarget"] as GameObject) ?? go).SendMessage(c);
	}
}
