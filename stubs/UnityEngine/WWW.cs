// Stand-in for the Unity engine's WWW and JsonUtility. A request is a real HTTP request made in the
// background. The setting GAME_SERVER_URL (scheme, host and port, e.g. http://127.0.0.1:8085) points
// every request at the server stand-in, keeping the path; unset, the URL is used as written.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net.Http;
using System.Reflection;
using System.Text.Json;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value ?? throw new ArgumentNullException(nameof(value)))); }
		public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString(CultureInfo.InvariantCulture)); }
	}

	public class WWW : CustomYieldInstruction, IDisposable
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		readonly Task task;
		public string url { get; private set; }
		public string text { get; private set; }
		public string error { get; private set; }
		public bool isDone { get { return task.IsCompleted; } }
		public override bool keepWaiting { get { return !isDone; } }

		public WWW(string url) : this(url, null) { }

		public WWW(string url, WWWForm form)
		{
			this.url = Redirect(url);
			task = Send(form);
		}

		static string Redirect(string url)
		{
			string server = Environment.GetEnvironmentVariable("GAME_SERVER_URL");
			if (string.IsNullOrEmpty(server)) return url;
			Uri u = new Uri(url);
			return server.TrimEnd('/') + u.PathAndQuery;
		}

		async Task Send(WWWForm form)
		{
			try
			{
				HttpResponseMessage response = form == null
					? await client.GetAsync(url)
					: await client.PostAsync(url, new FormUrlEncodedContent(form.fields));
				text = await response.Content.ReadAsStringAsync();
				if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
			}
			catch (Exception e) { error = e.Message; text = ""; }
		}

		public void Dispose() { }
	}

	public static class JsonUtility
	{
		/// Fills the public fields of T from the JSON object's keys; missing keys are left as they are.
		public static T FromJson<T>(string json)
		{
			T obj = (T)Activator.CreateInstance(typeof(T), true);
			using (JsonDocument doc = JsonDocument.Parse(json))
				foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public))
				{
					if (!doc.RootElement.TryGetProperty(f.Name, out JsonElement e) || e.ValueKind == JsonValueKind.Null) continue;
					string raw = e.ValueKind == JsonValueKind.String ? e.GetString() : e.GetRawText();
					f.SetValue(obj, f.FieldType == typeof(string) ? raw : Convert.ChangeType(raw, f.FieldType, CultureInfo.InvariantCulture));
				}
			return obj;
		}
	}
}
