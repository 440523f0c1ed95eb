// Stands in for the maker's Android local-notification plug-in: a plain stand-in that prints what it would schedule.
using UnityEngine;

public class PRIDALINAndroidNotification : MonoBehaviour {
	public static PRIDALINAndroidNotification Instance;

	void Awake () {
		Instance = this;
	}
	public void ScheduleLocalNotification (string title, string message) {
		Debug.Log ("Notification scheduled: " + title + " - " + message);
	}
}
