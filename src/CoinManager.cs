using UnityEngine;

/// <summary>
/// The coins earned in this game.
/// </summary>
public class CoinManager : MonoBehaviour {
	public int Coins;

	// Adds them to the saved total that the menu shows and starts the count again.
	public void SaveCoinAfterGameOverOrLevelCompleted () {
		PlayerPrefs.SetInt ("TotalEarnedPoints", PlayerPrefs.GetInt ("TotalEarnedPoints") + Coins);
		Coins = 0;
	}
}
