using UnityEngine;

// Only a field type of GameControllerX here.
public class UpgradeScreenAnimation : MonoBehaviour {
}
