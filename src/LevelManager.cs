/*
 * A static flag any code can read or set without an instance.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour {
	public static bool IsLevelCompleted;
}
