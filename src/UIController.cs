using UnityEngine;

public class UIController : MonoBehaviour {
	public static bool IsGamePaused;
	// "Home" sends the pause screen back to the menu.
	public static string InputCommand = string.Empty;
}
