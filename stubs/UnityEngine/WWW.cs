// Stand-in for the Unity engine's WWW: a real HTTP GET, finished before the constructor returns.
// Engine.WwwHost (the player's --www-host HOST:PORT) sends every request to that host and port,
// its path kept.
using System;
using System.Net.Http;

namespace UnityEngine
{
	public class WWW
	{
		public bool isDone;
		public string error;
		public string text = "";

		public WWW (string url)
		{
			Uri uri = new Uri (url);
			if (Engine.WwwHost != null) {
				uri = new Uri ("http://" + Engine.WwwHost + uri.PathAndQuery);
			}
			Engine.Print ("WWW GET " + uri);
			try {
				using (HttpClient client = new HttpClient ()) {
					client.Timeout = TimeSpan.FromSeconds (10);
					HttpResponseMessage response = client.GetAsync (uri).Result;
					if (response.IsSuccessStatusCode) {
						text = response.Content.ReadAsStringAsync ().Result;
					} else {
						error = (int)response.StatusCode + " " + response.ReasonPhrase;
					}
				}
			} catch (Exception e) {
				error = e.GetBaseException ().Message;
			}
			isDone = true;
		}
	}
}
