// Stand-in for the Unity engine's services: Time, Debug, Application, Screen, Input, PlayerPrefs, Resources and the asset types.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer, OSXEditor, WindowsEditor }
	public enum KeyCode { None, Escape, Space, Return }
	public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

	public static class Time
	{
		public static float time, deltaTime = Engine.FrameTime, timeScale = 1;
		public static int frameCount;
		public static float fixedDeltaTime { get { return Engine.FrameTime; } }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Print(message == null ? "Null" : message.ToString()); }
		public static void Log(object message, Object context) { Log(message); }
		/// <summary>
		/// Only prints through Log here; Unity records the message as an error.
		/// </summary>
		public static void LogError(object message) { Log(message); }
	}

	public static class Application
	{
		public static string loadedLevelName = "";
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		// The device always has a network here.
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static string persistentDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.DoNotVerify), "KidsTransport");
		public static void LoadLevel(string name) { Engine.LoadLevel(name); }
		public static void OpenURL(string url) { Engine.Print("[url] " + url); }
		/// <summary>
		/// Only prints a marker here; in a Unity player, Quit closes the application.
		/// </summary>
		public static void Quit() { Engine.Print("[quit]"); }
	}

	public static class Screen
	{
		public static int width = 1024, height = 768;
		public static void SetResolution(int w, int h, bool fullscreen) { width = w; height = h; }
	}

	// The pointer of the host: its world position stands for the screen position (the camera maps one to one).
	public static class Input
	{
		public static Vector3 mousePosition { get; internal set; }
		/// <summary>
		/// Always false here, unlike Unity, which reports keys pressed this frame.
		/// </summary>
		public static bool GetKeyDown(KeyCode key) { return false; }
	}

	// Kept in a file, so that settings survive a restart; tests point FilePath at a temporary file.
	public static class PlayerPrefs
	{
		public static string FilePath = Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");
		static Dictionary<string, string> values;
		static string loadedFrom;

		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null || loadedFrom != FilePath)
				{
					values = new Dictionary<string, string>();
					loadedFrom = FilePath;
					if (File.Exists(FilePath))
						foreach (string line in File.ReadAllLines(FilePath))
						{
							int tab = line.IndexOf('\t');
							if (tab > 0) values[line.Substring(0, tab)] = line.Substring(tab + 1).Replace("\\n", "\n").Replace("\\\\", "\\");
						}
				}
				return values;
			}
		}

		static void Set(string key, string value)
		{
			Values[key] = value;
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(FilePath)));
			File.WriteAllLines(FilePath, values.Select(p => p.Key + "\t" + p.Value.Replace("\\", "\\\\").Replace("\n", "\\n")));
		}

		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { string v; return Values.TryGetValue(key, out v) ? v : defaultValue; }
		public static void SetString(string key, string value) { Set(key, value); }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { int i; return int.TryParse(GetString(key, null), out i) ? i : defaultValue; }
		public static void SetInt(string key, int value) { Set(key, value.ToString()); }
		/// <summary>
		/// Empty here because every Set already rewrites the file; Unity writes preferences to disk
		/// on Save or on quit.
		/// </summary>
		public static void Save() { }
	}

	public class TextAsset : Object
	{
		public string text { get; private set; }
		public TextAsset(string text) { this.text = text; }
		public override string ToString() { return text; }
	}

	public class AudioClip : Object
	{
		public float length { get; private set; }
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	public class Sprite : Object
	{
		public Bounds bounds;
		public Sprite(string name) { this.name = name; bounds = new Bounds(Vector3.zero, Vector3.one); }
	}

	// Text assets come from src/Resources; art the project does not hold loads as a blank placeholder named after its path.
	public static class Resources
	{
		public static Object Load(string path) { return Load(path, null); }
		public static Object Load(string path, Type type)
		{
			string dir = Path.Combine(Engine.ResourcesRoot, Path.GetDirectoryName(path) ?? "");
			string file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
			if (file != null && (type == null || type == typeof(TextAsset) || type == typeof(Object)))
				return new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) };
			if (type == typeof(TextAsset)) return null;
			// A path with no asset still gives a placeholder here, where Unity returns null.
			if (type == null || type == typeof(Object) || type == typeof(AudioClip)) return new AudioClip(path, 1f);
			if (type == typeof(GameObject)) return Engine.Prefab(path);
			if (type == typeof(Sprite)) return new Sprite(path);
			var o = (Object)Activator.CreateInstance(type, true);
			o.name = path;
			return o;
		}
	}

}

namespace UnityEngine
{
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
}

// UnityEngine.UI is imported by some scripts and none of its types is used.
namespace UnityEngine.UI { internal class Namespace { } }
