// Stand-in for the Unity engine (not the engine itself): WWW really posts its form over HTTP.
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

		public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
	}

	public class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = System.TimeSpan.FromSeconds(10) };
		readonly Task<string> reply;

		/// <summary>Starts posting the form; the reply text is null when the request fails.</summary>
		public WWW(string url, WWWForm form)
		{
			reply = Post(url, form);
		}

		static async Task<string> Post(string url, WWWForm form)
		{
			try
			{
				using (HttpResponseMessage r = await client.PostAsync(url, new FormUrlEncodedContent(form.fields)))
					return r.IsSuccessStatusCode ? await r.Content.ReadAsStringAsync() : null;
			}
			catch (System.Exception)
			{
				return null;
			}
		}

		public bool isDone { get { return reply.IsCompleted; } }
		public string text { get { return reply.Result; } }

		public static string EscapeURL(string s) { return WebUtility.UrlEncode(s); }
	}
}
