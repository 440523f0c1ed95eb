// Stands in for Facebook's Unity SDK: a plain stand-in; login succeeds, calls answer from their input.
using System.Collections.Generic;
using UnityEngine;

public static class FB {
	public static bool IsLoggedIn;

	public static void Init (System.Action onInitComplete, System.Action<bool> onHideUnity) {
		Debug.Log ("FB.Init");
		onInitComplete ();
	}
	public static void Login (string scope, System.Action<FBResult> callback) {
		Debug.Log ("FB.Login " + scope);
		// Login always succeeds here and sets IsLoggedIn before the answer arrives; the real SDK
		// shows a login dialog, and the user may cancel or the login may fail.
		IsLoggedIn = true;
		Answer ("Logged in as Player", callback);
	}
	public static void Logout () {
		Debug.Log ("FB.Logout");
		IsLoggedIn = false;
	}
	public static void Feed (string toId = "", string link = "", string linkName = "", string linkCaption = "", string linkDescription = "", string picture = "", string mediaSource = "", string actionName = "", string actionLink = "", string reference = "", Dictionary<string, string[]> properties = null, System.Action<FBResult> callback = null) {
		Debug.Log ("FB.Feed " + linkName + " " + linkDescription);
		Answer ("Posted: " + linkDescription, callback);
	}
	public static void API (string query, Facebook.HttpMethod method, System.Action<FBResult> callback) {
		Debug.Log ("FB.API " + method + " " + query);
		Answer ("Answer to " + query, callback);
	}
	public static void PublishInstall (System.Action<FBResult> callback) {
		Debug.Log ("FB.PublishInstall");
		Answer ("Install published", callback);
	}
	// The SDK answers asynchronously: a moment later, in a later frame.
	static void Answer (string text, System.Action<FBResult> callback) {
		Engine.After (0.5f, () => callback?.Invoke (new FBResult (text)));
	}
}

public class FBResult {
	public string Text, Error;
	public Texture2D Texture;

	public FBResult (string text, string error = null) {
		Text = text;
		Error = error;
	}
}

namespace Facebook {
	public enum HttpMethod { GET, POST, DELETE }
}
