using UnityEngine;

namespace PRIDALIN
{
	public static class PlayerPrefsX {
		// Nothing to prepare: PlayerPrefs is ready.
		public static void Init ()
		{
		}

		public static void GetInt (string key, out int value)
		{
			value = PlayerPrefs.GetInt(key);
		}
	}
}
