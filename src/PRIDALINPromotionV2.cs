using UnityEngine;

/// <summary>
/// Cross-promotion: shows PRIDALINStartAlert at start, handles clicks on its buttons while it
/// shows, and runs the more-games button.
/// </summary>
public class PRIDALINPromotionV2 : MonoBehaviour {
	public static PRIDALINPromotionV2 Instance;
	public bool IsPromotionalInputDisabled = true;
	Camera PromotionCamera;

	void Awake () {
		Instance = this;
	}
	// The alert's element comes from the scene: there is no promotion server here.
	public void AtGameStart () {
		PRIDALINStartAlert.Instance.Show ();
	}
	// While the alert takes clicks, the game's input is off.
	public void EnablePromotionalInteraction (Camera cam) {
		PromotionCamera = cam;
		IsPromotionalInputDisabled = false;
		PRIDALIN.InputX.enabled = false;
	}
	public void DisablePromotionInteraction () {
		IsPromotionalInputDisabled = true;
		PRIDALIN.InputX.enabled = true;
	}
	void Update () {
		RaycastHit hit;
		if (!IsPromotionalInputDisabled && Input.GetMouseButtonUp (0) && Physics.Raycast (PromotionCamera.ScreenPointToRay (Input.mousePosition), out hit)) {
			if (hit.transform.name == "PRIDALINStartAlert_Yes_Btn")
				PRIDALINStartAlert.Instance.Action ();
			else if (hit.transform.name == "PRIDALINStartAlert_No_Btn")
				PRIDALINStartAlert.Instance.Close ();
		}
	}
	public string ProcessLink (string url) {
		return url;
	}
	// CloseButton calls MoreAction when its object is named "MoreButton".
	public static void SetMoreBtn (GameObject btn) {
		btn.name = "MoreButton";
		if (!btn.GetComponent<CloseButton> ())
			btn.AddComponent<CloseButton> ();
	}
	public void MoreAction () {
		PRIDALIN.PRIDALINMorePopUp.Instance.Show ();
	}
}
