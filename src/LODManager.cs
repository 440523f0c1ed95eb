/*
 * Reports without an instance whether Application.platform is IPhonePlayer.
 */
using UnityEngine;

public class LODManager : MonoBehaviour {
	public static bool IsIphone {
		get { return Application.platform == RuntimePlatform.IPhonePlayer; }
	}
}
