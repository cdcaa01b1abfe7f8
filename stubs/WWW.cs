// Stand-in for the engine's web requests (UnityEngine.WWW, WWWForm) over HttpClient, its JSON (JsonUtility, handing on
// to System.Text.Json with public fields) and its on-screen keyboard (TouchScreenKeyboard, typed into by the player).
// HttpClient honours the standard http_proxy setting.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
	}

	/// <summary>A GET (or, with a form, a POST) that runs in the background; a coroutine that yields it waits for isDone.</summary>
	public class WWW
	{
		static readonly HttpClient client = new HttpClient();
		static readonly List<Task> requests = new List<Task>();
		readonly string url;
		readonly Task task;
		byte[] data;
		string failure;
		Texture2D tex;

		public WWW(string url) : this(url, null) { }
		public WWW(string url, WWWForm form)
		{
			this.url = url;
			task = Task.Run(() => Fetch(form));
			lock (requests) { requests.RemoveAll(t => t.IsCompleted); requests.Add(task); }
		}

		/// <summary>Blocks until every request made so far has ended (a run that must repeat calls it before a frame).</summary>
		public static void WaitAll()
		{
			Task[] all;
			lock (requests) all = requests.ToArray();
			Task.WaitAll(all);
		}

		async Task Fetch(WWWForm form)
		{
			try
			{
				HttpResponseMessage response = form == null ? await client.GetAsync(url) : await client.PostAsync(url, new FormUrlEncodedContent(form.fields));
				data = await response.Content.ReadAsByteArrayAsync();
				if (!response.IsSuccessStatusCode) failure = (int)response.StatusCode + " " + response.ReasonPhrase;
			}
			catch (Exception e)
			{
				failure = e.InnerException != null ? e.InnerException.Message : e.Message;
			}
		}

		public bool isDone { get { return task.IsCompleted; } }
		/// <summary>Null while running and after success; else what went wrong.</summary>
		public string error { get { return isDone ? failure : null; } }
		public string text { get { return isDone && data != null ? Encoding.UTF8.GetString(data) : ""; } }

		/// <summary>The downloaded picture (its size read from the PNG), named by the URL's file name.</summary>
		public Texture2D texture
		{
			get
			{
				if (tex != null || !isDone) return tex;
				tex = new Texture2D(8, 8) { name = url.Substring(url.LastIndexOf('/') + 1) };
				if (data != null) tex.LoadImage(data);
				return tex;
			}
		}
	}

	public static class JsonUtility
	{
		static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

		public static string ToJson(object obj) { return obj == null ? "" : JsonSerializer.Serialize(obj, obj.GetType(), options); }
		public static T FromJson<T>(string json) { return JsonSerializer.Deserialize<T>(json, options); }
	}

	public enum TouchScreenKeyboardType { Default }

	public class TouchScreenKeyboard
	{
		static TouchScreenKeyboard open;
		public string text { get; private set; }
		public bool done { get; private set; }
		public bool active { get; set; }

		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType, bool autocorrection, bool multiline, bool secure)
		{
			open = new TouchScreenKeyboard { text = text ?? "", active = true };
			Engine.Log("[keyboard] open: \"" + open.text + "\"");
			return open;
		}

		/// <summary>The player types the text into the open keyboard and finishes it.</summary>
		public static void Type(string text)
		{
			if (open == null || !open.active) { Engine.Log("no keyboard open"); return; }
			open.text = text;
			open.done = true;
			open.active = false;
			open = null;
		}
	}
}

// Used by scripts only in a using directive; they call nothing from these.
namespace UnityEngine.SceneManagement { }
namespace UnityEngine.SocialPlatforms { }
