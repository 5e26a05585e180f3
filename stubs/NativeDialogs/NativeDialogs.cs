// Stand-in for the NativeDialogs plug-in: a message or prompt box prints "[dialog] <title>: <message> [<b1>|<b2>]"
// and waits until the host answers it through Answer(button, text); progress dialogs print "[progress] ...".
using System;
using System.Collections.Generic;
using UnityEngine;

public class NativeDialogs : MonoBehaviour
{
	class Box
	{
		public Action<string> onButton;
		public Action<string, string> onPrompt;
	}

	static NativeDialogs instance;
	List<Box> open = new List<Box>();

	public static NativeDialogs Instance
	{
		get
		{
			if (!instance) {
				GameObject go = new GameObject("NativeDialogs");
				DontDestroyOnLoad(go);
				instance = go.AddComponent<NativeDialogs>();
			}
			return instance;
		}
	}

	public void ShowMessageBox(string title, string message, string[] buttons, bool flag, Action<string> callback)
	{
		Print(title, message, buttons);
		open.Add(new Box { onButton = callback });
	}

	// The callback gets the typed text first, then the button.
	public void ShowPromptMessageBox(string title, string message, string[] buttons, bool flag, Action<string, string> callback)
	{
		Print(title, message, buttons);
		open.Add(new Box { onPrompt = callback });
	}

	public void ShowProgressDialog(string title, string message)
	{
		Debug.Log("[progress] " + title + ": " + message);
	}

	public void HideProgressDialog()
	{
	}

	// Host-facing: presses a button of the newest open box (a prompt also gets the typed text) and closes it.
	public void Answer(string button, string text)
	{
		if (open.Count == 0) {
			Debug.Log("[dialog] no dialog open");
			return;
		}
		Box box = open[open.Count - 1];
		open.RemoveAt(open.Count - 1);
		if (box.onPrompt != null)
			box.onPrompt(text ?? string.Empty, button);
		else if (box.onButton != null)
			box.onButton(button);
	}

	void Print(string title, string message, string[] buttons)
	{
		Debug.Log("[dialog] " + title + ": " + message + " [" + string.Join("|", buttons) + "]");
	}
}
