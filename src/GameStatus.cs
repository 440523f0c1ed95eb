/*
 * Sends ScreenName as a GALevel analytics hit 0.1 seconds after Start.
 */
using UnityEngine;

public class GameStatus : MonoBehaviour {

    public string ScreenName;
	void Start () {

        Invoke("AnalyticThisGame", 0.1f);
	}
	void AnalyticThisGame () {

        GoogleAnalytics.instance.Add(new GALevel(ScreenName));
	}
}
