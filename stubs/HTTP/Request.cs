// Stand-in for UnityHTTP (HTTP.Request): a real request through HttpClient in a background task;
// Send() starts it and returns an enumerator a coroutine yields to wait until it is done.
using System;
using System.Collections;
using System.Net.Http;
using System.Threading.Tasks;

namespace HTTP
{
	public class Response
	{
		public int status;
		public string Text;
	}

	public class Request
	{
		static HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(15) };
		public string method;
		public string uri;
		public Response response;
		public Exception exception;
		Task task;

		public Request(string method, string uri)
		{
			this.method = method;
			this.uri = uri;
		}

		public bool isDone
		{
			get { return task != null && task.IsCompleted; }
		}

		public IEnumerator Send()
		{
			task = Task.Run(async () => {
				try {
					HttpResponseMessage r = await http.SendAsync(new HttpRequestMessage(new HttpMethod(method), uri));
					response = new Response { status = (int)r.StatusCode, Text = await r.Content.ReadAsStringAsync() };
				} catch (Exception e) {
					exception = e;
				}
			});
			return Wait();
		}

		IEnumerator Wait()
		{
			while (!isDone)
				yield return null;
		}
	}
}
