// A stand-in for Unity's Application, PlayerPrefs, SceneManager, WWW/WWWForm and the two UI
// components the scripts use (UnityEngine.UI.Text and Image). The browser's stand-in prints the URL.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;

namespace UnityEngine
{
	public static class Application
	{
		/// <summary>
		/// Settable here and taken from LANG, giving Japanese when LANG starts with ja and English
		/// otherwise. Unity's is read-only and reports the device's language.
		/// </summary>
		public static SystemLanguage systemLanguage { get; set; } = SystemFromEnvironment();

		/// <summary>
		/// Fixed to Android unless set. Unity's reports the platform actually running.
		/// </summary>
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;

		/// <summary>
		/// Always reachable unless set, whereas Unity's reports the real network state.
		/// </summary>
		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

		internal static SystemLanguage SystemFromEnvironment() =>
			(Environment.GetEnvironmentVariable("LANG") ?? "").StartsWith("ja") ? SystemLanguage.Japanese : SystemLanguage.English;

		public static void OpenURL(string url) => Console.WriteLine("[browser] " + url);

		public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);

		/// <summary>
		/// Only raises Host.QuitRequested, which Program checks, whereas Unity's Quit closes the
		/// player.
		/// </summary>
		public static void Quit() => Host.QuitRequested = true;
	}

	// Kept in memory; where the host names a file, every change is written to it.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		static string file;

		internal static void Open(string path)
		{
			values.Clear();
			file = path;
			if (path == null || !File.Exists(path)) return;
			foreach (string[] p in File.ReadAllLines(path).Select(line => line.Split('\t', 3)))
				values[p[1]] = p[0] == "i" ? int.Parse(p[2]) : p[2];
		}

		public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;

		public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;

		public static void SetInt(string key, int value) => Write(key, value);

		public static void SetString(string key, string value) => Write(key, value);

		public static void DeleteAll() => Write(null, null);

		static void Write(string key, object value)
		{
			if (key == null) values.Clear();
			else values[key] = value;
			if (file != null)
				File.WriteAllLines(file, values.Select(kv => (kv.Value is int ? "i\t" : "s\t") + kv.Key + "\t" + kv.Value));
		}
	}

	// Posts the form synchronously, in the constructor.
	public class WWW
	{
		static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(5) };

		public WWW(string url, WWWForm form)
		{
			try {
				HttpResponseMessage answer = http.PostAsync(url, new FormUrlEncodedContent(form.fields)).GetAwaiter().GetResult();
				text = answer.Content.ReadAsStringAsync().GetAwaiter().GetResult();
				if (!answer.IsSuccessStatusCode) error = (int)answer.StatusCode + " " + answer.ReasonPhrase;
			} catch (Exception e) {
				text = "";
				error = e.Message;
			}
		}

		public string text { get; }

		public string error { get; }

		public void Dispose() { }

		public static string EscapeURL(string s) => WebUtility.UrlEncode(s);
	}

	public class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

		public void AddField(string fieldName, string value) => fields.Add(new KeyValuePair<string, string>(fieldName, value));
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string sceneName) => Host.pendingScene = sceneName;
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text { get; set; } = "";

		public int fontSize { get; set; } = 14;
	}

	public class Image : Behaviour
	{
		public Sprite sprite { get; set; }
	}
}
