using UnityEngine;

/// <summary>
/// The loading scene's component: loads the level that the caller put in SceneIndex.
/// </summary>
public class LoadingManager : MonoBehaviour {
	public static int SceneIndex;

	void Start () {
		Application.LoadLevel (SceneIndex);
	}
}
