using UnityEngine;

namespace PRIDALIN
{
	/// <summary>
	/// Input's keys, answered only while enabled; pop-ups turn it off while they animate.
	/// </summary>
	public static class InputX {
		public static bool enabled = true;

		public static bool GetKey (KeyCode key)
		{
			return enabled && Input.GetKey(key);
		}
		public static bool GetKeyDown (KeyCode key)
		{
			return enabled && Input.GetKeyDown(key);
		}
		public static bool GetKeyUp (KeyCode key)
		{
			return enabled && Input.GetKeyUp(key);
		}
	}
}
