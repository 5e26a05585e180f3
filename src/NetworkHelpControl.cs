/*
 * Shows a local help image by loading a one-line HTML page into the attached web view, with the
 * NetworkTip folder in persistent storage as its base.
 */
using UnityEngine;

public class NetworkHelpControl : MonoBehaviour {
	
	UniWebView webview;
	
	// Use this for initialization
	void Start () {
		webview = GetComponent<UniWebView>();		
		string path =  "file:/" + Application.persistentDataPath.Replace("/", "//").Replace(" ", "%20")+ "//NetworkTip//";
		string html = "<html><body><img src=\"image1.jpg\"></img></body></html>"; //dummy html
		webview.LoadHTMLString(html, path);
		webview.Show(false,UniWebViewTransitionEdge.None,0.4f,null);		
	}
}
