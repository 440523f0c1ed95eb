// Stands in for the Google Analytics plug-in (GoogleAnalytics, GALevel): a plain stand-in that prints each screen view.
using UnityEngine;

public class GoogleAnalytics : MonoBehaviour {
	public static GoogleAnalytics instance;

	void Awake () {
		instance = this;
	}
	public void Add (GALevel level) {
		Debug.Log ("GoogleAnalytics screen view: " + level.ScreenName);
	}
}

public class GALevel {
	public string ScreenName;

	public GALevel (string screenName) {
		ScreenName = screenName;
	}
}
