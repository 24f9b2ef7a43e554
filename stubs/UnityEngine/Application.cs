// Stand-in for Unity's Application, WWW, PlayerPrefs and SystemInfo. Levels come from the host; WWW
// makes a real HTTP request, always to the server that WWW.server names (this machine by default),
// never to the address written in the URL; PlayerPrefs are kept in a file in the data folder.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;

namespace UnityEngine
{
	public enum RuntimePlatform { IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static NetworkReachability internetReachability = NetworkReachability.NotReachable;
		public static string persistentDataPath = Environment.GetEnvironmentVariable("AR_DATA") ?? Path.GetFullPath("data");

		// The level is loaded when this frame ends.
		public static void LoadLevel (int index) { Engine.nextLevel = index; }

		// Loaded at once, it holds at 0.9 until allowSceneActivation, then becomes the level at the frame's end.
		public static AsyncOperation LoadLevelAsync (int index)
		{
			Engine.loading = new AsyncOperation { level = index };
			return Engine.loading;
		}

		public static void OpenURL (string url) { Engine.Show("open URL " + url); }

		public static void Quit ()
		{
			Engine.Show("quit");
			Engine.quit = true;
		}
	}

	public sealed class AsyncOperation : YieldInstruction
	{
		internal int level;
		public bool allowSceneActivation = true;
		public bool isDone;
		public float progress { get { return isDone ? 1 : 0.9f; } }
	}

	public sealed class WWW
	{
		// Scheme, host and port of every request; the URL's own address is never used.
		public static string server = Environment.GetEnvironmentVariable("AR_SERVER") ?? "http://127.0.0.1:8081";
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(5) };
		public readonly string text, error;

		public bool isDone { get { return true; } }

		public WWW (string url, byte[] postData, Hashtable headers)
		{
			try
			{
				ByteArrayContent content = new ByteArrayContent(postData);
				foreach (DictionaryEntry header in headers) content.Headers.TryAddWithoutValidation((string)header.Key, (string)header.Value);
				HttpResponseMessage response = client.PostAsync(server.TrimEnd('/') + new Uri(url).PathAndQuery, content).Result;
				text = response.Content.ReadAsStringAsync().Result;
				if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
			}
			catch (Exception e) { error = e.GetBaseException().Message; }
		}
	}

	public static class PlayerPrefs
	{
		static string loadedFrom;
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		static string File { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

		static void Load ()
		{
			if (loadedFrom == File) return;
			loadedFrom = File;
			ints.Clear();
			if (System.IO.File.Exists(File))
				foreach (string line in System.IO.File.ReadAllLines(File))
					ints[line.Substring(0, line.LastIndexOf('='))] = int.Parse(line.Substring(line.LastIndexOf('=') + 1));
		}

		public static int GetInt (string key)
		{
			Load();
			int value;
			ints.TryGetValue(key, out value);
			return value;
		}

		public static void SetInt (string key, int value)
		{
			Load();
			ints[key] = value;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, int> pair in ints) lines.Add(pair.Key + "=" + pair.Value);
			Directory.CreateDirectory(Application.persistentDataPath);
			System.IO.File.WriteAllLines(File, lines);
		}
	}

	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier { get { return Environment.MachineName; } }
	}
}
