using UnityEngine;

/// <summary>
/// The back key (Escape) closes the menu screen named by SplashStatus; with none, on the home view
/// it quits.
/// </summary>
public class AndroidHardwareBackManager : MonoBehaviour {
	public static string SplashStatus = string.Empty;

	void Update () {
		if (!PRIDALIN.InputX.GetKeyDown (KeyCode.Escape))
			return;
		SplashScreenManager SSM = SplashScreenManager.Instance;
		switch (SplashStatus) {
		case "HelpScreen": SSM.PlayHelpOutAnimation (); break;
		case "ResetScreen": SSM.Action_8ResetNo (); break;
		case "ShareScreen": SSM.Action_BackFromShare (); break;
		case "BugReportScreen": SSM.PlayBRScreenOutAnimation (); break;
		default:
			if (PRIDALINExitPopupInteraction.IsHomeView)
				Application.Quit ();
			break;
		}
		SplashStatus = string.Empty;
	}
}
