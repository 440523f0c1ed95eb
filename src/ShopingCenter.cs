using UnityEngine;

public class ShopingCenter : MonoBehaviour {
	// Nothing sets it: purchases are not in this code.
	public static bool IsAdRemoved = false;
}
