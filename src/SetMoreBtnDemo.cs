using UnityEngine;

public class SetMoreBtnDemo : MonoBehaviour {
	void Start () {
        // Passes the assigned button to the promotion system once, at start.
        PRIDALINPromotionV2.SetMoreBtn(btn);
  
	}
    public GameObject btn;
	// Update is called once per frame
	void Update () {
	}
}
