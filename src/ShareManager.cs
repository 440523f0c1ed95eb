/*
 * Unity component whose empty Awake leaves its game object unchanged when loaded.
 */
using UnityEngine;

public class ShareManager : MonoBehaviour
{
	
	void Awake ()
	{
		
	}
}
