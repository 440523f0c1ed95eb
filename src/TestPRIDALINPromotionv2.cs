using UnityEngine;
using System.Collections;

public class TestPRIDALINPromotionv2 : MonoBehaviour {
	
	// Use this for initialization
	IEnumerator Start () {
		// Waits ten seconds and then ends without doing anything.
		yield return new WaitForSeconds(10f);
	}
	
	// Update is called once per frame
	void Update () {
        // Pressing the P key triggers the "more games" action, for testing.
        if (Input.GetKeyDown(KeyCode.P))
        {
            PRIDALINPromotionV2.Instance.MoreAction();
        }
	}
}
