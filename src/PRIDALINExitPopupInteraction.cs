/// <summary>
/// Whether the menu's home view shows; the back key quits only there.
/// </summary>
public static class PRIDALINExitPopupInteraction {
	public static bool IsHomeView;

	public static void HomeViewStarted () {
		IsHomeView = true;
	}
	public static void HomeViewEnded () {
		IsHomeView = false;
	}
}
