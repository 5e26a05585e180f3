// Stand-in for UniWebView (v2 API): Load requests the url through HttpClient (a file url or path is read) in the
// background and reports OnLoadComplete on the main loop; nothing is drawn. The host passes a page's messages
// on with ReceivedMessage(raw) ("send <object> ReceivedMessage <raw>"), and the view's own close button with CloseView.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using UnityEngine;

public enum UniWebViewTransitionEdge { None }

public class UniWebViewMessage
{
	public string rawMessage;
	public string path;
	public Dictionary<string, string> args = new Dictionary<string, string>();

	// "scheme://path?key=value&key2=value2", url-decoded.
	public UniWebViewMessage(string raw)
	{
		rawMessage = raw;
		int i = raw.IndexOf("://");
		string rest = i < 0 ? raw : raw.Substring(i + 3);
		int q = rest.IndexOf('?');
		path = Decode(q < 0 ? rest : rest.Substring(0, q));
		if (q < 0)
			return;
		foreach (string pair in rest.Substring(q + 1).Split('&')) {
			if (pair == string.Empty)
				continue;
			int e = pair.IndexOf('=');
			args[Decode(e < 0 ? pair : pair.Substring(0, e))] = e < 0 ? string.Empty : Decode(pair.Substring(e + 1));
		}
	}

	static string Decode(string s)
	{
		return Uri.UnescapeDataString(s.Replace('+', ' '));
	}
}

public class UniWebView : MonoBehaviour
{
	public delegate void LoadCompleteDelegate(UniWebView webView, bool success, string errorMessage);
	public delegate void ReceivedMessageDelegate(UniWebView webView, UniWebViewMessage message);
	public delegate void EvalJavaScriptFinishedDelegate(UniWebView webView, string result);
	public delegate bool WebViewShouldCloseDelegate(UniWebView webView);

	public event LoadCompleteDelegate OnLoadComplete;
	public event ReceivedMessageDelegate OnReceivedMessage;
	public event EvalJavaScriptFinishedDelegate OnEvalJavaScriptFinished;
	public event WebViewShouldCloseDelegate OnWebViewShouldClose;

	public string url;
	string page;
	static HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(15) };

	public void Load()
	{
		page = url;
		string u = url;
		StartCoroutine(Report(Task.Run(() => Fetch(u))));
	}

	public void LoadHTMLString(string htmlString, string baseUrl)
	{
		page = baseUrl;
		StartCoroutine(Report(Task.FromResult(htmlString)));
	}

	static async Task<string> Fetch(string u)
	{
		if (u.StartsWith("file:"))
			return File.ReadAllText(new Uri(u).LocalPath);
		if (!u.Contains("://"))
			return File.ReadAllText(u);
		HttpResponseMessage r = await http.GetAsync(u);
		r.EnsureSuccessStatusCode();
		return await r.Content.ReadAsStringAsync();
	}

	IEnumerator Report(Task<string> task)
	{
		yield return null;
		while (!task.IsCompleted)
			yield return null;
		if (OnLoadComplete != null)
			OnLoadComplete(this, !task.IsFaulted, task.IsFaulted ? task.Exception.GetBaseException().Message : null);
	}

	public void Show(bool fade, UniWebViewTransitionEdge direction, float duration, Action finishAction)
	{
		Debug.Log("[webview] show " + (page ?? url));
		if (finishAction != null)
			finishAction();
	}

	public void Hide(bool fade, UniWebViewTransitionEdge direction, float duration, Action finishAction)
	{
		Debug.Log("[webview] hide");
		if (finishAction != null)
			finishAction();
	}

	// Host-facing: a message the page sends ("uniwebview://path?key=value").
	public void ReceivedMessage(string rawMessage)
	{
		if (OnReceivedMessage != null)
			OnReceivedMessage(this, new UniWebViewMessage(rawMessage));
	}

	// Host-facing: the view's own close button; the view hides and goes when the game agrees.
	public void CloseView()
	{
		if (OnWebViewShouldClose != null && OnWebViewShouldClose(this)) {
			Hide(false, UniWebViewTransitionEdge.None, 0f, null);
			Destroy(this);
		}
	}
}
