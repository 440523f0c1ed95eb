using UnityEngine;

/// <summary>
/// On-screen stick: "Left" or "Right" of its centre while held on its collider, else empty.
/// </summary>
public class CustomJoyStick : MonoBehaviour {
	public string MoveDirection = string.Empty;
	public Camera Cam;

	void Update () {
		RaycastHit hit;
		MoveDirection = string.Empty;
		if (Input.GetMouseButton (0) && Physics.Raycast (Cam.ScreenPointToRay (Input.mousePosition), out hit) && hit.collider.gameObject == gameObject)
			MoveDirection = Input.mousePosition.x < transform.position.x ? "Left" : "Right";
	}
}
