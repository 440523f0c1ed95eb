using UnityEngine;

/// <summary>
/// Clicks on colliders as messages to a behaviour: NAME_TouchDown on the press, then NAME on a
/// release over the same collider. Only while PRIDALIN.InputX is enabled.
/// </summary>
public static class ButtonXExtension {
	static Collider pressed;

	public static void ProcessInput (MonoBehaviour behaviour, Camera cam)
	{
		if (!PRIDALIN.InputX.enabled)
			return;
		RaycastHit hit;
		if (Input.GetMouseButtonDown(0) && Physics.Raycast(cam.ScreenPointToRay(Input.mousePosition), out hit))
		{
			pressed = hit.collider;
			behaviour.SendMessage(hit.transform.name + "_TouchDown", SendMessageOptions.DontRequireReceiver);
		}
		if (Input.GetMouseButtonUp(0))
		{
			if (Physics.Raycast(cam.ScreenPointToRay(Input.mousePosition), out hit) && hit.collider == pressed)
				behaviour.SendMessage(hit.transform.name, SendMessageOptions.DontRequireReceiver);
			pressed = null;
		}
	}
}
