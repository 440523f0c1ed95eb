/*
 * Handles a tap on the object by its name: ShareButton starts a feed post through FBS and disables
 * its own collider, while LogOutButton ends the session, clears PostStatus and hides itself.
 */
using UnityEngine;

public class ShareController : MonoBehaviour {
	public static string PostStatus =string.Empty;
	public FBShare FBS;
	// Use this for initialization
	void Start () {
	
	}
	void OnMouseDown () {
	
		if(name.Equals("ShareButton"))
		{
			SplashScreenManager.PostStatus="Feeding";
			FBS.CallFacebookFeed();
			gameObject.GetComponent<Collider>().enabled=false;
		}
		else if(name.Equals("LogOutButton"))
		{
			FB.Logout();
			SplashScreenManager.PostStatus=string.Empty;
			gameObject.SetActive(false);
			
		}
	}
}
