// Stand-in of the game engine's services: Input (fed by the start), PlayerPrefs (kept in one file),
// SceneManager, Application, Debug, WWW (a plain HTTP GET), the audio mixer, and Boo's runtime
// helpers that the scripts call.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;

namespace UnityEngine
{
	public enum KeyCode
	{
		None,
		Escape,
		Delete,
		Return
	}

	/// <summary>What the player does in the current frame, set by the start before the frame runs.</summary>
	public static class Input
	{
		static HashSet<string> buttons = new HashSet<string>();
		static HashSet<string> keys = new HashSet<string>();
		static bool mouse;

		public static int touchCount;

		/// <summary>The shooting button: Fire1 and the left mouse button, for one frame.</summary>
		public static void Fire()
		{
			buttons.Add("Fire1");
			mouse = true;
		}

		public static void PressKey(string key)
		{
			keys.Add(key.ToLowerInvariant());
		}

		internal static void EndFrame()
		{
			buttons.Clear();
			keys.Clear();
			mouse = false;
		}

		public static bool GetButtonDown(string button) { return buttons.Contains(button); }
		public static bool GetMouseButton(int button) { return button == 0 && mouse; }
		public static bool GetKeyDown(string key) { return keys.Contains(key.ToLowerInvariant()); }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key.ToString().ToLowerInvariant()); }

		/// <summary>No mouse moves here: the start points the sight itself.</summary>
		public static float GetAxis(string axis)
		{
			return 0;
		}
	}

	/// <summary>Saved values, kept in one file (BUBULLE_PREFS, else ~/.bubulle/prefs.txt) so that they
	/// outlive a run as on a device. One line a key: key, type letter and value, tab-separated.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, (char type, string value)> values;

		static string FilePath
		{
			get
			{
				string p = Environment.GetEnvironmentVariable("BUBULLE_PREFS");
				if (string.IsNullOrEmpty(p)) p = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".bubulle", "prefs.txt");
				return p;
			}
		}

		static string Escape(string s)
		{
			return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n");
		}

		static string Unescape(string s)
		{
			StringBuilder b = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] == '\\' && i + 1 < s.Length)
				{
					i++;
					b.Append(s[i] == 't' ? '\t' : s[i] == 'n' ? '\n' : s[i]);
				}
				else b.Append(s[i]);
			}
			return b.ToString();
		}

		static Dictionary<string, (char type, string value)> Values
		{
			get
			{
				if (values != null) return values;
				values = new Dictionary<string, (char type, string value)>();
				if (File.Exists(FilePath))
					foreach (string line in File.ReadAllLines(FilePath))
					{
						string[] parts = line.Split('\t');
						if (parts.Length == 3 && parts[1].Length == 1) values[Unescape(parts[0])] = (parts[1][0], Unescape(parts[2]));
					}
				return values;
			}
		}

		static void Set(string key, char type, string value)
		{
			Values[key] = (type, value);
			Save();
		}

		public static void Save()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(FilePath)));
			File.WriteAllLines(FilePath, Values.Select(kv => Escape(kv.Key) + "\t" + kv.Value.type + "\t" + Escape(kv.Value.value)));
		}

		public static void SetInt(string key, int value) { Set(key, 'i', value.ToString(CultureInfo.InvariantCulture)); }
		public static void SetFloat(string key, float value) { Set(key, 'f', value.ToString("R", CultureInfo.InvariantCulture)); }
		public static void SetString(string key, string value) { Set(key, 's', value ?? string.Empty); }

		public static int GetInt(string key, int defaultValue = 0)
		{
			(char type, string value) v;
			return Values.TryGetValue(key, out v) && v.type == 'i' ? int.Parse(v.value, CultureInfo.InvariantCulture) : defaultValue;
		}

		public static float GetFloat(string key, float defaultValue = 0)
		{
			(char type, string value) v;
			return Values.TryGetValue(key, out v) && v.type == 'f' ? float.Parse(v.value, CultureInfo.InvariantCulture) : defaultValue;
		}

		public static string GetString(string key, string defaultValue = "")
		{
			(char type, string value) v;
			return Values.TryGetValue(key, out v) && v.type == 's' ? v.value : defaultValue;
		}
	}

	public static class Application
	{
		public static void Quit()
		{
			Engine.QuitRequested = true;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogError(object message)
		{
			Console.Error.WriteLine(message);
		}
	}

	/// <summary>A web request: a plain HTTP GET, done when made; a coroutine may wait on it.</summary>
	public class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(3) };

		public string url { get; private set; }
		public string text { get; private set; }
		public string error { get; private set; }
		public bool isDone { get; private set; }

		public WWW(string url)
		{
			this.url = url;
			text = string.Empty;
			try
			{
				HttpResponseMessage r = client.GetAsync(url).GetAwaiter().GetResult();
				text = r.Content.ReadAsStringAsync().GetAwaiter().GetResult();
				if (!r.IsSuccessStatusCode) error = ((int)r.StatusCode) + " " + r.ReasonPhrase;
			}
			catch (Exception e)
			{
				error = e.Message;
			}
			isDone = true;
		}

		public static string EscapeURL(string s)
		{
			return Uri.EscapeDataString(s ?? string.Empty);
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>The scene is replaced at the end of the frame by the one built under that name.</summary>
		public static void LoadScene(string sceneName)
		{
			Engine.sceneToLoad = sceneName;
		}
	}
}

namespace UnityEngine.Audio
{
	public class AudioMixer : Object
	{
		Dictionary<string, float> values = new Dictionary<string, float>();

		public bool SetFloat(string name, float value)
		{
			values[name] = value;
			return true;
		}

		public bool GetFloat(string name, out float value)
		{
			return values.TryGetValue(name, out value);
		}
	}
}

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		/// <summary>Joins its two operands as text.</summary>
		public static string op_Addition(object a, object b)
		{
			return Convert.ToString(a, CultureInfo.InvariantCulture) + Convert.ToString(b, CultureInfo.InvariantCulture);
		}

		public static bool EqualityOperator(object a, object b)
		{
			return Equals(a, b);
		}
	}
}
