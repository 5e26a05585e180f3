// Stand-in for the Unity engine's player loop: scenes, lifecycle messages, coroutines, Invoke, destruction,
// physics contacts and the pointer, stepped in fixed frames of game time by the host (play/) and the tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	// What a touch reaches: 2D Toolkit's UI items implement it.
	public interface IPointerTarget
	{
		void OnPointerDown();
		void OnPointerDrag(Vector3 world);
		void OnPointerUp(bool over);
	}

	public static class Engine
	{
		public const float FrameTime = 1f / 30f;
		public static readonly List<string> Output = new List<string>();
		public static readonly List<string> Errors = new List<string>();
		public static bool Echo = true;
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		public static string ResourcesRoot = System.IO.Path.Combine(AppContext.BaseDirectory, "Resources");
		public static event Action Resetting;

		internal static List<GameObject> roots = new List<GameObject>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<Invocation> invokes = new List<Invocation>();
		static List<Component> pendingStarts = new List<Component>();
		static List<KeyValuePair<Object, float>> timedDestroys = new List<KeyValuePair<Object, float>>();
		static List<Object> destroyQueue = new List<Object>();
		static HashSet<Tuple<Object, Object>> contacts = new HashSet<Tuple<Object, Object>>();
		static string pendingLevel;
		static bool building;
		static GameObject held;

		internal class Invocation { public MonoBehaviour owner; public string method; public float at, rate; }

		public static void Print(string line)
		{
			Output.Add(line);
			if (Echo) Console.WriteLine(line);
		}

		public static void Reset()
		{
			if (Resetting != null) Resetting();
			foreach (var c in AllObjects().ToList().SelectMany(g => g.components)) c.destroyed = true;
			foreach (GameObject go in AllObjects().ToList()) go.destroyed = true;
			roots.Clear(); coroutines.Clear(); invokes.Clear(); pendingStarts.Clear(); timedDestroys.Clear(); destroyQueue.Clear(); contacts.Clear();
			Output.Clear(); Errors.Clear();
			pendingLevel = null; building = false; held = null;
			Time.time = 0; Time.frameCount = 0; Time.timeScale = 1;
			Application.loadedLevelName = "";
			Screen.width = 1024; Screen.height = 768;
			Input.mousePosition = Vector3.zero;
		}

		// A prefab: a template outside the scene, never awake, copied by Instantiate.
		public static GameObject Prefab(string name) { return new GameObject(name, false); }

		internal static IEnumerable<GameObject> AllObjects()
		{
			var stack = new Stack<Transform>(roots.ToArray().Reverse().Select(g => g.transform));
			while (stack.Count > 0)
			{
				Transform t = stack.Pop();
				if (t.gameObject.destroyed) continue;
				yield return t.gameObject;
				for (int i = t.children.Count - 1; i >= 0; i--) stack.Push(t.children[i]);
			}
		}

		static IEnumerable<MonoBehaviour> Running()
		{
			foreach (GameObject go in AllObjects().ToList())
				foreach (Component c in go.components.ToArray())
				{
					var mb = c as MonoBehaviour;
					if (mb != null && !mb.destroyed && mb.started && mb.enabled && go.activeInHierarchy) yield return mb;
				}
		}

		// ---- messages by name ----
		static Dictionary<Tuple<Type, string>, MethodInfo[]> methods = new Dictionary<Tuple<Type, string>, MethodInfo[]>();
		internal static MethodInfo Method(Type type, string name) { return Methods(type, name).FirstOrDefault(); }
		static MethodInfo[] Methods(Type type, string name)
		{
			var key = Tuple.Create(type, name);
			MethodInfo[] found;
			if (!methods.TryGetValue(key, out found))
			{
				var list = new List<MethodInfo>();
				for (Type t = type; t != null && t != typeof(Component); t = t.BaseType)
					list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(m => m.Name == name && m.GetParameters().Length <= 1));
				methods[key] = found = list.ToArray();
			}
			return found;
		}

		// Calls the method of that name on the component, as Unity's messages do; an IEnumerator result runs as a coroutine.
		internal static bool Call(Component c, string name, object arg)
		{
			MethodInfo[] ms = Methods(c.GetType(), name);
			if (ms.Length == 0) return false;
			MethodInfo m = ms.FirstOrDefault(x => x.GetParameters().Length == 1 && (arg == null ? !x.GetParameters()[0].ParameterType.IsValueType : x.GetParameters()[0].ParameterType.IsInstanceOfType(arg)))
				?? ms.FirstOrDefault(x => x.GetParameters().Length == 0);
			if (m == null) return false;
			try
			{
				object result = m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { arg });
				if (result is IEnumerator && c is MonoBehaviour) StartCoroutine((MonoBehaviour)c, (IEnumerator)result, name);
			}
			catch (TargetInvocationException e) { Fail(c, name, e.InnerException); }
			return true;
		}

		static void Fail(Object o, string where, Exception e)
		{
			string line = "[error] " + o.GetType().Name + "." + where + ": " + e.GetType().Name + ": " + e.Message;
			Errors.Add(line + "\n" + e.StackTrace);
			Print(line);
		}

		// ---- lifecycle ----
		internal static void Awaken(Component c)
		{
			if (building || c.destroyed) return;
			if (!c.awoken)
			{
				c.awoken = true;
				var a = c as AudioSource;
				if (a != null && a.playOnAwake && a.clip != null && a.enabled) a.Play();
				if (c is MonoBehaviour) Call(c, "Awake", null);
			}
			var b = c as Behaviour;
			if (b != null && b.enabled && !c.live && c.gameObject.activeInHierarchy && !c.destroyed)
			{
				c.live = true;
				if (c is MonoBehaviour)
				{
					Call(c, "OnEnable", null);
					if (!c.started) pendingStarts.Add(c);
				}
			}
		}

		static void Sleep(Component c)
		{
			if (!c.live) return;
			c.live = false;
			if (c is MonoBehaviour) Call(c, "OnDisable", null);
		}

		static void AwakenTree(GameObject go)
		{
			if (!go.activeInHierarchy) return;
			foreach (Component c in go.components.ToArray()) Awaken(c);
			foreach (Transform child in go.transform.children.ToArray()) AwakenTree(child.gameObject);
		}

		internal static void ActiveChanged(GameObject go, bool nowActive)
		{
			if (nowActive) { AwakenTree(go); return; }
			foreach (Component c in go.components.ToArray())
			{
				Sleep(c);
				coroutines.RemoveAll(r => r.owner == c);
			}
			foreach (Transform child in go.transform.children.ToArray())
				if (child.gameObject.active) ActiveChanged(child.gameObject, false);
		}

		internal static void EnabledChanged(Behaviour b, bool on)
		{
			if (on) Awaken(b); else Sleep(b);
		}

		// ---- Instantiate ----
		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			if (original is Component)
			{
				var comp = (Component)original;
				var map = new Dictionary<Object, Object>();
				CloneGameObject(comp.gameObject, position, rotation, map);
				return map[comp];
			}
			return CloneGameObject((GameObject)original, position, rotation, new Dictionary<Object, Object>());
		}

		static GameObject CloneGameObject(GameObject go, Vector3? position, Quaternion? rotation, Dictionary<Object, Object> map)
		{
			GameObject copy = CopyTree(go, null, map);
			copy.name = go.name + "(Clone)";
			foreach (var pair in map.ToList())
			{
				if (pair.Key is Transform || !(pair.Key is Component)) continue;
				// Every instance field down to Component is copied into the clone, private ones
				// included, and references into the copied tree are remapped. Unity's Instantiate
				// copies only serialized fields and leaves the rest at their defaults.
				for (Type t = pair.Key.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						f.SetValue(pair.Value, Remap(f.GetValue(pair.Key), map));
			}
			copy.prefab = false;
			roots.Add(copy);
			if (position.HasValue) copy.transform.position = position.Value;
			if (rotation.HasValue) copy.transform.rotation = rotation.Value;
			AwakenTree(copy);
			return copy;
		}

		static GameObject CopyTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			var g = new GameObject(src.name, false);
			map[src] = g; map[src.transform] = g.transform;
			g.active = src.active;
			g.transform.localPosition = src.transform.localPosition;
			g.transform.localRotation = src.transform.localRotation;
			g.transform.localScale = src.transform.localScale;
			if (parent != null) { g.transform.parentT = parent; parent.children.Add(g.transform); g.prefab = false; }
			foreach (Component c in src.components)
			{
				if (c is Transform || c.destroyed) continue;
				var n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.gameObject = g;
				g.components.Add(n);
				map[c] = n;
			}
			foreach (Transform child in src.transform.children) if (!child.destroyed) CopyTree(child.gameObject, g.transform, map);
			return g;
		}

		static object Remap(object v, Dictionary<Object, Object> map)
		{
			if (v is Object)
			{
				Object o;
				return map.TryGetValue((Object)v, out o) ? o : v;
			}
			if (v is Delegate) return null;
			if (v is Array)
			{
				var a = (Array)((Array)v).Clone();
				for (int i = 0; i < a.Length; i++) a.SetValue(Remap(a.GetValue(i), map), i);
				return a;
			}
			if (v is IList && v.GetType().IsGenericType)
			{
				var list = (IList)Activator.CreateInstance(v.GetType());
				foreach (object e in (IList)v) list.Add(Remap(e, map));
				return list;
			}
			return v;
		}

		// ---- Destroy ----
		internal static void Destroy(Object obj, float t)
		{
			if (obj == null) return;
			if (t > 0) timedDestroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
			else destroyQueue.Add(obj);
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj == null) return;
			var go = obj as GameObject;
			if (go != null)
			{
				foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
				foreach (Component c in go.components.ToArray()) DestroyNow(c);
				if (go.transform.parentT != null) go.transform.parentT.children.Remove(go.transform);
				roots.Remove(go);
				go.destroyed = true;
				if (held == go) held = null;
				return;
			}
			var comp = obj as Component;
			if (comp != null)
			{
				Sleep(comp);
				if (comp.awoken && comp is MonoBehaviour) Call(comp, "OnDestroy", null);
				comp.destroyed = true;
				if (!(comp is Transform)) comp.gameObject.components.Remove(comp);
				coroutines.RemoveAll(r => r.owner == comp);
				invokes.RemoveAll(i => i.owner == comp);
				return;
			}
			obj.destroyed = true;
		}

		// ---- scenes ----
		// A load ends the frame: it happens once the current (or next) frame is over.
		internal static void LoadLevel(string name)
		{
			pendingLevel = name;
		}

		public static void LoadNow(string name)
		{
			pendingLevel = null;
			foreach (GameObject go in roots.ToList()) if (!go.keep) DestroyNow(go);
			Application.loadedLevelName = name;
			Print("[scene] " + name);
			Action builder;
			building = true;
			try { if (Scenes.TryGetValue(name, out builder)) builder(); }
			finally { building = false; }
			foreach (GameObject go in roots.ToList()) AwakenTree(go);
		}

		// ---- coroutines ----
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string method)
		{
			var co = new Coroutine { owner = owner, method = method };
			co.stack.Push(routine);
			coroutines.Add(co);
			Step(co);
			return co;
		}

		static void Step(Coroutine co)
		{
			co.frame = Time.frameCount;
			while (co.stack.Count > 0)
			{
				IEnumerator top = co.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Fail(co.owner, co.method ?? "coroutine", e); more = false; co.stack.Clear(); break; }
				if (!more) { co.stack.Pop(); continue; }
				object y = top.Current;
				if (y is WaitForSeconds) { co.until = Time.time + ((WaitForSeconds)y).seconds - 0.0001f; return; }
				if (y is Coroutine) { co.waitFor = (Coroutine)y; if (co.waitFor.done) continue; return; }
				if (y is IEnumerator) { co.stack.Push((IEnumerator)y); continue; }
				if (y is CustomYieldInstruction) { co.custom = (CustomYieldInstruction)y; return; }
				return;
			}
			co.done = true;
			coroutines.Remove(co);
		}

		static void RunCoroutines()
		{
			foreach (Coroutine co in coroutines.ToList())
			{
				if (co.done || !coroutines.Contains(co) || co.frame == Time.frameCount) continue;
				if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) { coroutines.Remove(co); continue; }
				if (co.until > Time.time) continue;
				if (co.waitFor != null && !co.waitFor.done) continue;
				if (co.custom != null && co.custom.keepWaiting) continue;
				co.waitFor = null; co.custom = null;
				Step(co);
			}
		}

		static void RunInvokes()
		{
			foreach (Invocation inv in invokes.OrderBy(i => i.at).ToList())
			{
				if (inv.at > Time.time + 0.0001f || !invokes.Contains(inv)) continue;
				if (inv.rate > 0) inv.at += inv.rate; else invokes.Remove(inv);
				if (inv.owner.destroyed) { invokes.Remove(inv); continue; }
				Call(inv.owner, inv.method, null);
			}
		}

		// ---- the frame ----
		public static void Frame()
		{
			Time.frameCount++;
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			RunStarts();
			// FixedUpdate runs exactly once per frame here, just before Update. Unity calls it on
			// its own fixed timestep, which can be zero or several times in one rendered frame.
			foreach (MonoBehaviour mb in Running()) Call(mb, "FixedUpdate", null);
			Physics.Step(contacts);
			foreach (MonoBehaviour mb in Running()) Call(mb, "Update", null);
			RunCoroutines();
			RunInvokes();
			foreach (MonoBehaviour mb in Running()) Call(mb, "LateUpdate", null);
			foreach (var pair in timedDestroys.ToList()) if (pair.Value <= Time.time) { timedDestroys.Remove(pair); destroyQueue.Add(pair.Key); }
			foreach (Object o in destroyQueue.ToList()) DestroyNow(o);
			destroyQueue.Clear();
			if (pendingLevel != null) LoadNow(pendingLevel);
		}

		// Start runs before a script's first frame: the scene is ready before a touch can reach it.
		public static void RunStarts()
		{
			foreach (Component c in pendingStarts.ToList())
			{
				pendingStarts.Remove(c);
				if (c.destroyed || c.started || !c.live) continue;
				c.started = true;
				Call(c, "Start", null);
			}
		}

		public static void Run(float seconds)
		{
			int frames = Math.Max(1, (int)Math.Round(seconds / FrameTime));
			for (int i = 0; i < frames; i++) Frame();
		}

		// ---- the pointer: what a finger on the screen does ----
		public static void Press(GameObject go)
		{
			Input.mousePosition = go.transform.position;
			// A touch finds an object through its colliders: one whose colliders are all disabled is not hit.
			var c3 = go.GetComponents<Collider>(); var c2 = go.GetComponents<Collider2D>();
			if (c3.Length + c2.Length > 0 && !c3.Any(c => c.enabled) && !c2.Any(c => c.enabled)) return;
			held = go;
			foreach (IPointerTarget t in Targets(go)) t.OnPointerDown();
			// Unity picks the touched object by a raycast from the pointer. Here the caller names
			// the object, so nothing in front of it can block the touch and no camera is involved.
			if (HasCollider(go)) go.SendMessage("OnMouseDown", null, SendMessageOptions.DontRequireReceiver);
		}

		public static void MoveTo(Vector3 world)
		{
			Input.mousePosition = world;
			if (held == null) return;
			foreach (IPointerTarget t in Targets(held)) t.OnPointerDrag(world);
			if (HasCollider(held)) held.SendMessage("OnMouseDrag", null, SendMessageOptions.DontRequireReceiver);
		}

		public static void Release()
		{
			GameObject go = held;
			held = null;
			if (go == null || go.destroyed) return;
			bool over = Physics.Over(go, Input.mousePosition);
			foreach (IPointerTarget t in Targets(go)) t.OnPointerUp(over);
			if (!HasCollider(go)) return;
			go.SendMessage("OnMouseUp", null, SendMessageOptions.DontRequireReceiver);
			if (over) go.SendMessage("OnMouseUpAsButton", null, SendMessageOptions.DontRequireReceiver);
		}

		static IEnumerable<IPointerTarget> Targets(GameObject go)
		{
			return go.components.OfType<IPointerTarget>().Where(t => ((Behaviour)t).enabled).ToList();
		}

		static bool HasCollider(GameObject go) { return go.GetComponent<Collider>() != null || go.GetComponent<Collider2D>() != null; }
	}

	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction { internal float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
	public abstract class CustomYieldInstruction { public abstract bool keepWaiting { get; } }
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal string method;
		internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal float until;
		internal int frame;
		internal bool done;
		internal Coroutine waitFor;
		internal CustomYieldInstruction custom;
	}
}
