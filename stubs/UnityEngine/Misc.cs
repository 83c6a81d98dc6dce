// Stand-in of the Unity engine (UnityEngine, UnityEngine.UI): PlayerPrefs in a plain file, Application, Debug,
// sound, particles, renderers, UI, and the Android bridge of the device (AndroidJavaClass / AndroidJavaObject).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Kept in a plain file of key=value lines, so a second start remembers them.
	/// </summary>
	public static class PlayerPrefs
	{
		public static string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "unity-standin", "playerprefs.txt");

		static Dictionary<string, int> Read() => File.Exists(path)
			? File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
			: new();

		public static bool HasKey(string key) => Read().ContainsKey(key);
		public static int GetInt(string key, int defaultValue = 0) => Read().TryGetValue(key, out var v) ? v : defaultValue;

		public static void SetInt(string key, int value)
		{
			var all = Read();
			all[key] = value;
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			File.WriteAllLines(path, all.Select(p => p.Key + "=" + p.Value));
		}
	}

	public static class Application
	{
		public static bool isEditor => false;
		public static void OpenURL(string url) => Engine.Print("open " + url);

		public static void Quit()
		{
			Engine.Print("quit");
			Engine.QuitRequested = true;
		}
	}

	public static class Debug { public static void Log(object message) => Engine.Print("" + message); }

	public class AudioClip : Object { }

	public class Sprite : Object { }

	public static class AudioListener { public static float volume = 1; }

	public class AudioSource : Behaviour
	{
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
			if (AudioListener.volume > 0) Engine.Print($"sound {clip.name} at {(Vector2)position}");
		}
	}

	/// <summary>
	/// Plays for one second from its Instantiate, then reads as stopped.
	/// </summary>
	public class ParticleSystem : Component
	{
		public Color startColor;
		internal float born;
		public bool isStopped => Time.time - born >= 1;
	}

	public class Material : Object { public Vector2 mainTextureOffset; }

	public class MeshRenderer : Component
	{
		public string sortingLayerName;
		public Material material = new();
	}

	/// <summary>
	/// An Intent keeps its action, type and extras; startActivity shows the share sheet.
	/// </summary>
	public class AndroidJavaObject
	{
		readonly Dictionary<string, object> values = new();
		public AndroidJavaObject(string className, params object[] args) { }

		public T Call<T>(string methodName, params object[] args)
		{
			Call(methodName, args);
			return (T)(object)this;
		}

		public void Call(string methodName, params object[] args)
		{
			if (methodName == "startActivity") {
				var intent = ((AndroidJavaObject)args[0]).values;
				Engine.Print($"share sheet: {intent["android.intent.extra.SUBJECT"]}\n{intent["android.intent.extra.TEXT"]}");
			} else {
				values[args.Length > 1 ? (string)args[0] : methodName] = args[^1];
			}
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }

		/// <summary>
		/// ACTION_SEND reads as android.intent.action.SEND; any other field as a new object.
		/// </summary>
		public T GetStatic<T>(string fieldName)
		{
			var parts = fieldName.Split('_', 2);
			return (T)(typeof(T) == typeof(string) ? "android.intent." + parts[0].ToLower() + "." + parts[1] : (object)new AndroidJavaObject(fieldName));
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour { public string text = ""; }

	public class Image : Behaviour { public Sprite sprite; }
}
