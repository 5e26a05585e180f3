// The host: registers the scene builders, loads the first scene and turns the player's commands into
// touches, game time and the messages that native plug-ins send.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Marks a static scene builder. Start registers the method under each of the given names, so one
/// builder can answer to several scene names.
/// </summary>
[AttributeUsage(AttributeTargets.Method)]
public class SceneAttribute : Attribute
{
	public string[] Names;
	public SceneAttribute(params string[] names) { Names = names; }
}

public static class Host
{
	/// <summary>
	/// Every static field of the game's assembly that can be written, paired with the value it held
	/// when Start first ran. It is filled once and only read after that.
	/// </summary>
	static List<KeyValuePair<FieldInfo, object>> statics;

	// A new run of the program: the engine and the game's static state as they are at launch.
	public static void Start()
	{
		// The first call takes the snapshot and registers the scenes. Every later call writes the
		// saved values back. Copy is used both when saving and when restoring, so changes made
		// during a run to a saved array or list never reach the snapshot.
		if (statics == null)
		{
			statics = new List<KeyValuePair<FieldInfo, object>>();
			// Constants, readonly fields and fields of open generic types are skipped. The first
			// two can't be set, and the last has no value until it is given type arguments.
			foreach (Type t in typeof(GlobalVariable).Assembly.GetTypes())
				foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
					if (!f.IsLiteral && !f.IsInitOnly && !t.IsGenericTypeDefinition) statics.Add(new KeyValuePair<FieldInfo, object>(f, Copy(f.GetValue(null))));
			foreach (MethodInfo m in typeof(Host).Assembly.GetTypes().SelectMany(t => t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)))
			{
				var scene = m.GetCustomAttribute<SceneAttribute>();
				// Each lambda captures its own method. If two builders give the same name, the
				// later one found replaces the earlier.
				if (scene != null) foreach (string name in scene.Names) { MethodInfo build = m; Engine.Scenes[name] = () => build.Invoke(null, null); }
			}
		}
		else foreach (var pair in statics) pair.Key.SetValue(null, Copy(pair.Value));
		// The reset comes first, so Home loads into an empty engine. Half a second of game time
		// then runs before the first command is read.
		Engine.Reset();
		Engine.LoadNow("Home");
		Engine.Run(0.5f);
	}

	/// <summary>
	/// The copy is shallow. An array is cloned, and a generic list is rebuilt through its
	/// constructor that takes a collection. Any other value, including other reference types, is
	/// shared as it is.
	/// </summary>
	static object Copy(object v)
	{
		if (v is Array) return ((Array)v).Clone();
		if (v is IList && v.GetType().IsGenericType) return Activator.CreateInstance(v.GetType(), v);
		return v;
	}

	static GameObject Named(string name)
	{
		// Pending start calls run before the lookup, so objects that scripts have only just
		// created can be found. A miss prints a note and returns null, and the command then does
		// nothing.
		Engine.RunStarts();
		GameObject go = GameObject.Find(name);
		if (go == null) Engine.Print("[host] no object " + name);
		return go;
	}

	/// <summary>
	/// The invariant culture makes "0.5" parse the same way whatever the machine's locale.
	/// </summary>
	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	// One command of the player; false on quit.
	public static bool Execute(string line)
	{
		// Runs of spaces count as one separator. A blank line is a no-op that keeps the loop
		// going.
		string[] w = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return true;
		GameObject go;
		switch (w[0])
		{
			case "quit":
				return false;
			case "wait":
				Engine.Run(Number(w[1]));
				break;
			case "tap":
				if ((go = Named(w[1])) == null) break;
				// The press and the release each get their own frame, so scripts see the press
				// before the release.
				Engine.Press(go);
				Engine.Frame();
				Engine.Release();
				Engine.Frame();
				break;
			case "drag":
				if ((go = Named(w[1])) == null) break;
				// The finger keeps the object's z. It moves in six equal steps, with a frame after
				// each. For example, from (0,0) to (6,3) it passes (1,0.5), (2,1) and so on up to
				// (6,3).
				Vector3 from = go.transform.position, to = new Vector3(Number(w[2]), Number(w[3]), from.z);
				Engine.Press(go);
				Engine.Frame();
				for (int i = 1; i <= 6; i++) { Engine.MoveTo(Vector3.Lerp(from, to, i / 6f)); Engine.Frame(); }
				Engine.Release();
				Engine.Frame();
				break;
			case "answer":
				// Every word after the dialog name is joined with single spaces to form the reply.
				// With no words, the reply is empty.
				NativeDialogs.Instance.Answer(w[1], w.Length > 2 ? string.Join(" ", w.Skip(2)) : "");
				Engine.Frame();
				break;
			case "send":
				if ((go = Named(w[1])) == null) break;
				// With no argument words, the message carries null. A missing receiver raises no
				// error.
				go.SendMessage(w[2], w.Length > 3 ? string.Join(" ", w.Skip(3)) : null, SendMessageOptions.DontRequireReceiver);
				Engine.Frame();
				break;
			case "load":
				// The level is set before loading, so the new scene's scripts read the value it
				// was given.
				if (w.Length > 2) GlobalVariable.level = int.Parse(w[2]);
				Engine.LoadNow(w[1]);
				Engine.Frame();
				break;
			default:
				Engine.Print("[host] commands: tap, drag, wait, answer, send, load, quit");
				break;
		}
		return true;
	}
}
