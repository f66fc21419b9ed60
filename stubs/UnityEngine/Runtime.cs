// Stand-in for the Unity engine's runtime services: Application (paths from settings the host
// gives), Debug (console and Application.logMessageReceived), PlayerPrefs (kept in a file), Screen,
// Input (touches and keys fed by the host or a test), SystemInfo, Resources and the attributes.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }

	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);
		public static event LogCallback logMessageReceived;

		public static string dataPath = Path.GetFullPath("Data");
		public static string persistentDataPath = Path.GetFullPath("Persistent");
		public static string streamingAssetsPath = Path.GetFullPath("Data/StreamingAssets");
		/// <summary>Desktop by default; a run sets it to take the phone branches.</summary>
		public static bool isMobilePlatform;
		public static bool isPlaying = true;
		/// <summary>The last address OpenURL was asked to show.</summary>
		public static string lastOpenedUrl;
		internal static bool quitRequested;

		public static void Quit() { quitRequested = true; }
		public static void OpenURL(string url) { lastOpenedUrl = url; Debug.Log("OpenURL " + url); }

		internal static void RaiseLog(string condition, string stackTrace, LogType type)
		{
			LogCallback handler = logMessageReceived;
			if (handler != null) handler(condition, stackTrace, type);
		}
	}

	public static class Debug
	{
		private static readonly object gate = new object();
		public static void Log(object message) { Write(message, LogType.Log); }
		public static void LogWarning(object message) { Write(message, LogType.Warning); }
		public static void LogError(object message) { Write(message, LogType.Error); }
		public static void LogException(Exception e) { Write(e.GetType().Name + ": " + e.Message, LogType.Exception, e.StackTrace); }
		private static void Write(object message, LogType type, string stack = null)
		{
			string text = message == null ? "Null" : message.ToString();
			lock (gate)
			{
				TextWriter w = type == LogType.Log ? Console.Out : Console.Error;
				w.WriteLine((type == LogType.Log ? "" : "[" + type + "] ") + text);
			}
			Application.RaiseLog(text, stack ?? "", type);
		}
	}

	/// <summary>Key/value preferences kept in a file under persistentDataPath.</summary>
	public static class PlayerPrefs
	{
		private static Dictionary<string, string> values;
		private static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }
		private static Dictionary<string, string> Values
		{
			get
			{
				if (values != null) return values;
				values = new Dictionary<string, string>();
				if (File.Exists(FilePath))
					foreach (string line in File.ReadAllLines(FilePath))
					{
						int i = line.IndexOf('=');
						if (i > 0) values[Uri.UnescapeDataString(line.Substring(0, i))] = Uri.UnescapeDataString(line.Substring(i + 1));
					}
				return values;
			}
		}
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static string GetString(string key, string defaultValue = "") { string v; return Values.TryGetValue(key, out v) ? v : defaultValue; }
		/// <summary>
		/// Each SetString and DeleteKey rewrites the whole file at once, while Unity keeps changes
		/// in memory until PlayerPrefs.Save or a normal quit. This stub has no public Save.
		/// </summary>
		public static void SetString(string key, string value) { Values[key] = value; Save(); }
		public static void DeleteKey(string key) { Values.Remove(key); Save(); }
		private static void Save()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> p in Values) lines.Add(Uri.EscapeDataString(p.Key) + "=" + Uri.EscapeDataString(p.Value));
			File.WriteAllLines(FilePath, lines);
		}
		/// <summary>Forgets what is in memory so the next read comes from the file, as after a restart.</summary>
		public static void Reload() { values = null; }
	}

	public static class Screen
	{
		public static int width = 1080;
		public static int height = 1920;
		/// <summary>
		/// The stub gives the whole screen as the safe area, while Unity reports the device's area
		/// inside notches and rounded corners.
		/// </summary>
		public static Rect safeArea { get { return new Rect(0, 0, width, height); } }
	}

	public static class SystemInfo
	{
		/// <summary>
		/// This is the host machine's name, not the per-device identifier that Unity builds.
		/// </summary>
		public static string deviceUniqueIdentifier = Environment.MachineName;
		public static bool supportsGyroscope;
	}

	public enum KeyCode { None = 0, Space = 32, Escape = 27, Return = 13 }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
	}

	public class Gyroscope
	{
		public bool enabled;
		public Quaternion attitude = Quaternion.identity;
	}

	/// <summary>Input as the host or a test feeds it: touches, mouse, and keys pressed this frame.</summary>
	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static Vector3 mousePosition;
		public static readonly Gyroscope gyro = new Gyroscope();
		public static bool isGyroAvailable { get { return SystemInfo.supportsGyroscope; } }
		public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		public static readonly HashSet<int> mouseButtons = new HashSet<int>();
		public static readonly HashSet<int> mouseButtonsDown = new HashSet<int>();
		public static readonly HashSet<int> mouseButtonsUp = new HashSet<int>();
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static bool GetMouseButton(int button) { return mouseButtons.Contains(button); }
		public static bool GetMouseButtonDown(int button) { return mouseButtonsDown.Contains(button); }
		public static bool GetMouseButtonUp(int button) { return mouseButtonsUp.Contains(button); }
		/// <summary>What was pressed or released this frame is over once the frame ends.</summary>
		internal static void EndFrame() { keysDown.Clear(); mouseButtonsDown.Clear(); mouseButtonsUp.Clear(); }
	}

	public class TextAsset : Object
	{
		private readonly string content;
		public TextAsset(string text) { content = text; }
		public string text { get { return content; } }
		public byte[] bytes { get { return System.Text.Encoding.UTF8.GetBytes(content); } }
	}

	/// <summary>Assets under Application.dataPath/Resources; a TextAsset is read from a .txt, .json or .bytes file.</summary>
	public static class Resources
	{
		/// <summary>
		/// Only TextAsset can be loaded here; any other T gives null, whereas Unity loads assets of
		/// any type from Resources.
		/// </summary>
		public static T Load<T>(string path) where T : Object
		{
			foreach (string ext in new[] { ".txt", ".json", ".bytes", "" })
			{
				string file = Path.Combine(Application.dataPath, "Resources", path + ext);
				if (typeof(T) == typeof(TextAsset) && File.Exists(file))
					return new TextAsset(File.ReadAllText(file)) { name = Path.GetFileNameWithoutExtension(file) } as T;
			}
			return null;
		}
	}

	public struct LayerMask
	{
		private static readonly List<string> layers = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };
		public int value;
		public static int NameToLayer(string layerName) { return layers.IndexOf(layerName); }
		public static implicit operator int(LayerMask m) { return m.value; }
		public static implicit operator LayerMask(int v) { return new LayerMask { value = v }; }
	}

	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
	[AttributeUsage(AttributeTargets.Field)] public sealed class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
	[AttributeUsage(AttributeTargets.Field)] public sealed class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
	[AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } public AddComponentMenu(string menuName, int order) { } }
	[AttributeUsage(AttributeTargets.Method)] public sealed class ContextMenu : Attribute { public ContextMenu(string itemName) { } }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0, m_Type1;
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
		public RequireComponent(Type requiredComponent, Type requiredComponent2) { m_Type0 = requiredComponent; m_Type1 = requiredComponent2; }
	}
}
