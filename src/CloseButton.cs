/*
 * On a click release, a MoreButton object runs the promotion's MoreAction; any other object closes
 * the more popup.
 */
using UnityEngine;

public class CloseButton : MonoBehaviour {
	
	// Use this for initialization
	void Start () {}
	void OnMouseUpAsButton () {
        if (this.gameObject.name == "MoreButton")
        {
            print("More Called");
            PRIDALINPromotionV2.Instance.MoreAction();
        }
        else
        {
            print("close Called");
            PRIDALIN.PRIDALINMorePopUp.Instance.Close();
        }
	}
}
