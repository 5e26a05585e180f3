// Stand-in for HOTween (Holoville.HOTween): tweens named fields/properties of a target (float, Vector2, Vector3, Color,
// Quaternion given as Euler angles, or a path) by reflection over game time, with easing, delay, loops, ids and callbacks.
// A hidden DontDestroyOnLoad driver advances the tweens in its Update; a tween whose target is destroyed is dropped.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Holoville.HOTween.Core;
using Holoville.HOTween.Plugins;

namespace Holoville.HOTween.Core
{
	public class TweenDelegate
	{
		public delegate void TweenCallback();
		public delegate void TweenCallbackWParms(TweenEvent p_callbackData);
	}
}

namespace Holoville.HOTween
{
	/// <summary>
	/// Only three easings exist in this stub, while HOTween's own EaseType also has the in and
	/// in-out forms and many more.
	/// </summary>
	public enum EaseType { Linear, EaseOutBack, EaseOutCirc }

	public enum LoopType { Restart, Yoyo, YoyoInverse, Incremental }

	public class TweenEvent
	{
		public object[] parms { get; private set; }
		internal TweenEvent(object[] parms) { this.parms = parms; }
	}

	public class TweenParms
	{
		internal class PropData { public string name; public object value; public bool relative; }
		internal List<PropData> props = new List<PropData>();
		internal EaseType? ease;
		internal int loops = 1;
		internal LoopType loopType;
		internal float delay;
		internal string id;
		internal bool autoKill = true;
		internal TweenDelegate.TweenCallback onComplete, onStart, onPause;
		internal TweenDelegate.TweenCallbackWParms onCompleteW;
		internal object[] onCompleteParms;

		public TweenParms Prop(string p_propName, object p_endVal, bool p_isRelative = false) { props.Add(new PropData { name = p_propName, value = p_endVal, relative = p_isRelative }); return this; }
		public TweenParms Ease(EaseType p_easeType) { ease = p_easeType; return this; }
		public TweenParms Loops(int p_loops, LoopType p_loopType) { loops = p_loops; loopType = p_loopType; return this; }
		public TweenParms Delay(float p_delay) { delay = p_delay; return this; }
		public TweenParms Id(string p_id) { id = p_id; return this; }
		public TweenParms AutoKill(bool p_active) { autoKill = p_active; return this; }
		public TweenParms OnStart(TweenDelegate.TweenCallback f) { onStart = f; return this; }
		public TweenParms OnPause(TweenDelegate.TweenCallback f) { onPause = f; return this; }
		public TweenParms OnComplete(TweenDelegate.TweenCallback f) { onComplete = f; return this; }
		public TweenParms OnComplete(TweenDelegate.TweenCallbackWParms f, params object[] p_parms) { onCompleteW = f; onCompleteParms = p_parms; return this; }
		internal TweenParms Clone() { var c = (TweenParms)MemberwiseClone(); c.props = new List<PropData>(props); return c; }
	}

	public class Tweener
	{
		class Prop { public PropertyInfo pi; public FieldInfo fi; public object value; public bool rel; public float[] a, b; public List<Vector3> path; }

		internal TweenParms parms;
		internal bool isFrom, isShake;
		internal float period;
		object target;
		float duration, delayLeft, time;
		bool paused, complete, started, ready;
		List<Prop> props = new List<Prop>();

		internal Tweener(object target, float duration, TweenParms parms)
		{
			this.target = target; this.duration = duration; this.parms = parms; delayLeft = parms.delay;
			foreach (var d in parms.props)
				props.Add(new Prop { pi = target.GetType().GetProperty(d.name), fi = target.GetType().GetField(d.name), value = d.value, rel = d.relative });
		}

		object Get(Prop p) { return p.pi != null ? p.pi.GetValue(target) : p.fi.GetValue(target); }
		void Set(Prop p, object v) { if (p.pi != null) p.pi.SetValue(target, v); else p.fi.SetValue(target, v); }

		static float[] Arr(object v)
		{
			if (v is Vector3 v3) return new[] { v3.x, v3.y, v3.z };
			if (v is Quaternion q) return Arr(q.eulerAngles);
			if (v is Color c) return new[] { c.r, c.g, c.b, c.a };
			if (v is Vector2 v2) return new[] { v2.x, v2.y };
			return new[] { System.Convert.ToSingle(v) };
		}

		static object Make(System.Type t, float[] a)
		{
			if (t == typeof(Vector3)) return new Vector3(a[0], a[1], a[2]);
			if (t == typeof(Quaternion)) return Quaternion.Euler(a[0], a[1], a[2]);
			if (t == typeof(Color)) return new Color(a[0], a[1], a[2], a[3]);
			if (t == typeof(Vector2)) return new Vector2(a[0], a[1]);
			return a[0];
		}

		// Start values are read when the tween starts (after its delay; at once for From).
		internal void Startup()
		{
			ready = true;
			foreach (var p in props) {
				object v = Get(p);
				if (p.value is PlugVector3Path pp) {
					p.path = new List<Vector3> { (Vector3)v };
					foreach (var n in pp.nodes) if (n != p.path[p.path.Count - 1]) p.path.Add(n);
					continue;
				}
				float[] cur = Arr(v), val = Arr(p.value), end = new float[cur.Length];
				for (int i = 0; i < cur.Length; i++) end[i] = p.rel ? cur[i] + val[i] : val[i];
				p.a = isFrom ? end : cur;
				p.b = isFrom ? cur : end;
				// An absolute rotation turns the short way round on each axis.
				if (v is Quaternion && !p.rel) for (int i = 0; i < 3; i++) {
					float d = (p.b[i] - p.a[i]) % 360;
					if (d > 180) d -= 360; else if (d < -180) d += 360;
					p.a[i] = p.b[i] - d;
				}
			}
		}

		float Ease(float t)
		{
			switch (parms.ease) {
				case EaseType.Linear: return t;
				case EaseType.EaseOutBack: t -= 1; return t * t * (2.70158f * t + 1.70158f) + 1;
				case EaseType.EaseOutCirc: t -= 1; return Mathf.Sqrt(1 - t * t);
				default: return t * (2 - t); // no Ease given: HOTween's default, out-quad
			}
		}

		/// <summary>
		/// The path runs in straight legs at an even speed, with the ease spread over its whole
		/// length; HOTween's own path plug-in draws a curved path through the nodes by default.
		/// </summary>
		static Vector3 PathAt(List<Vector3> pts, float e)
		{
			float total = 0;
			for (int i = 1; i < pts.Count; i++) total += Vector3.Distance(pts[i - 1], pts[i]);
			float d = Mathf.Clamp01(e) * total;
			for (int i = 1; i < pts.Count; i++) {
				float l = Vector3.Distance(pts[i - 1], pts[i]);
				if (l > 0 && d <= l) return pts[i - 1] + (pts[i] - pts[i - 1]) * (d / l);
				d -= l;
			}
			return pts[pts.Count - 1];
		}

		internal void Apply()
		{
			float u = 1;
			int li = 0;
			if (complete) li = parms.loops - 1;
			else if (duration > 0) { li = (int)(time / duration); u = time / duration - li; }
			float e;
			if (isShake) e = (1 - u) * Mathf.Sin(2 * Mathf.PI * u / period);
			else switch (parms.loopType) {
				case LoopType.Yoyo: e = li % 2 == 1 ? Ease(1 - u) : Ease(u); break;
				case LoopType.YoyoInverse: e = li % 2 == 1 ? 1 - Ease(u) : Ease(u); break;
				case LoopType.Incremental: e = li + Ease(u); break;
				default: e = Ease(u); break;
			}
			foreach (var p in props) {
				if (p.path != null) { Set(p, PathAt(p.path, e)); continue; }
				var r = new float[p.a.Length];
				for (int i = 0; i < r.Length; i++) r[i] = p.a[i] + (p.b[i] - p.a[i]) * e;
				Set(p, Make(p.pi != null ? p.pi.PropertyType : p.fi.FieldType, r));
			}
		}

		internal void Update(float dt)
		{
			if (target is UnityEngine.Object o && !o) { HOTween.tweens.Remove(this); return; }
			if (paused || complete) return;
			if (delayLeft > 0) { delayLeft -= dt; if (delayLeft > 0) return; dt = -delayLeft; delayLeft = 0; }
			if (!started) { started = true; if (!ready) Startup(); if (parms.onStart != null) parms.onStart(); }
			time += dt;
			if (parms.loops >= 0 && time >= duration * parms.loops) { time = duration * parms.loops; complete = true; }
			Apply();
			if (!complete) return;
			if (parms.autoKill) HOTween.tweens.Remove(this);
			if (parms.onComplete != null) parms.onComplete();
			if (parms.onCompleteW != null) parms.onCompleteW(new TweenEvent(parms.onCompleteParms));
		}

		internal void Play() { if (!complete) paused = false; }
		internal void Pause() { if (paused || complete) return; paused = true; if (parms.onPause != null) parms.onPause(); }
		internal void Rewind() { time = 0; complete = false; paused = true; if (ready) Apply(); }
	}

	public static class HOTween
	{
		internal static List<Tweener> tweens = new List<Tweener>();
		static Driver driver;

		class Driver : MonoBehaviour
		{
			void Update() { foreach (var t in tweens.ToArray()) if (tweens.Contains(t)) t.Update(Time.deltaTime); }
		}

		static Tweener Add(object target, float duration, TweenParms parms, bool from, bool shake, float period)
		{
			if (!driver || !driver.gameObject) {
				tweens.Clear();
				var go = new GameObject("HOTween");
				UnityEngine.Object.DontDestroyOnLoad(go);
				driver = go.AddComponent<Driver>();
			}
			var t = new Tweener(target, duration, parms.Clone()) { isFrom = from, isShake = shake, period = period };
			tweens.Add(t);
			if (from) { t.Startup(); t.Apply(); }
			t.Update(0);
			return t;
		}

		public static Tweener To(object p_target, float p_duration, TweenParms p_parms) { return Add(p_target, p_duration, p_parms, false, false, 0); }
		public static Tweener From(object p_target, float p_duration, TweenParms p_parms) { return Add(p_target, p_duration, p_parms, true, false, 0); }

		// Oscillates toward the Prop value (as a fraction of the duration per swing: p_period), fading out back to the start.
		public static Tweener Shake(object p_target, float p_duration, TweenParms p_parms, float p_amplitude, float p_period) { return Add(p_target, p_duration, p_parms, false, true, p_period); }

		static void Each(string id, System.Action<Tweener> f) { foreach (var t in tweens.ToArray()) if (id == null || t.parms.id == id) f(t); }

		public static void Play(string p_id) { Each(p_id, t => t.Play()); }
		public static void PlayForward() { Each(null, t => t.Play()); }
		public static void PlayForward(string p_id) { Each(p_id, t => t.Play()); }
		public static void Pause() { Each(null, t => t.Pause()); }
		public static void Pause(string p_id) { Each(p_id, t => t.Pause()); }
		public static void Rewind(string p_id) { Each(p_id, t => t.Rewind()); }
		public static void Kill() { tweens.Clear(); }
		public static void Kill(string p_id) { tweens.RemoveAll(t => t.parms.id == p_id); }
	}
}
