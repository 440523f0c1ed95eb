/*
 * Runs a Facebook feed post through the SDK's FB class and keeps a wait overlay up while the post
 * is in progress. CallFacebookFeed is the entry point. It shows TranspernetBG and turns
 * PRIDALIN.InputX off, then either posts at once or logs in first; LoginCallback continues into
 * the post only when SplashScreenManager.PostStatus is "Feeding". Login failures and post results
 * set PostingText to a failed or completed message, and DisableBG, invoked one second later,
 * undoes the lock. FB.Init runs from Awake until the static isInit flag is set, and Start runs it
 * again and publishes Instance.
 */
using UnityEngine;
using System.Collections.Generic;

public class FBShare : MonoBehaviour
{
	public string FeedToId = string.Empty;
	public string FeedLink = string.Empty;
	public string FeedLinkName = string.Empty;
	public string FeedLinkCaption = string.Empty;
	public string FeedLinkDescription = string.Empty;
	public string FeedPicture =  string.Empty;
	public string FeedMediaSource = string.Empty;
	public string FeedActionName = string.Empty;
	public string FeedActionLink = string.Empty;
	public string FeedReference = string.Empty;
	/// <summary>
	/// When false, CallFBFeed passes null instead of FeedProperties, so the feed call carries no
	/// properties.
	/// </summary>
	public bool IncludeFeedProperties = false;
	public GameObject LogOutButton;

	public GameObject TranspernetBG;
	public TextMesh PostingText;
	public static  FBShare Instance;
	private  Dictionary<string, string[]> FeedProperties = new Dictionary<string, string[]>();

	public string ApiQuery = string.Empty;

	private string status = "Ready";
	private string lastResponse = string.Empty;

	private Texture2D lastResponseTexture;

	
	/// <summary>
	/// Static, so every FBShare shares it and it keeps its value across scene loads; once
	/// OnInitComplete sets it, later Awake calls skip FB.Init.
	/// </summary>
	static bool isInit = false;
	
	
	private void Awake()
	{
		if(!isInit)
		{
			CallFBInit();
		}
		
	}

	void CallFBInit()
	{
		print("Init Called :");
		FB.Init(OnInitComplete, OnHideUnity);
	}
	void OnInitComplete()
	{
        Debug.Log("FB.Init completed: Is user logged in? " + FB.IsLoggedIn);
		isInit = true;
		// The log-out button is shown only when a session already exists as init completes.
		LogOutButton.SetActive(FB.IsLoggedIn);

	}
	void OnHideUnity(bool isGameShown)
	{
        Debug.Log("Is game showing? " + isGameShown);
	}
	void CallFBLogin()
	{
		// Both permissions are requested as one comma-separated string; the result arrives in
		// LoginCallback.
		FB.Login("email,publish_actions", LoginCallback);

	}
	void LoginCallback(FBResult result)
	{
		
		// Error is checked first; a null error with FB.IsLoggedIn still false counts as the player
		// cancelling. Both branches show the failure text and hide the overlay a second later.
		if (result.Error != null)
		{
			lastResponse = "Error Response:\n" + result.Error;
			print("Responce :  "+result.Error);
			PostingText.text = "Sharing Failed.".TranslateIfAvailable();
			Invoke("DisableBG",1);
			
		}
		else if (!FB.IsLoggedIn)
		{
			lastResponse = "Login cancelled by Player";
			print("Canceled by user ::"+result.Error);
			PostingText.text = "Sharing Failed.".TranslateIfAvailable();
			Invoke("DisableBG",1);
		}
		else
		{
			print("Login Successfull");
			LogOutButton.SetActive(true);
			// The post resumes only when a share started this login; with any other PostStatus a
			// successful login only shows the log-out button.
			if(SplashScreenManager.PostStatus.Equals("Feeding"))
			{
				CallFacebookFeed();
			}
		}
	}
	void CallFBLogout()
	{
		FB.Logout();
	}
	void CallFBPublishInstall()
	{
		FB.PublishInstall(PublishComplete);
	}
	void PublishComplete(FBResult result)
	{
        Debug.Log("publish response: " + result.Text);
	}
	
	
	void CallFBFeed()
	{
		Dictionary<string, string[]> feedProperties = null;
		if (IncludeFeedProperties)
		{
			feedProperties = FeedProperties;
		}
		FB.Feed(
			toId: FeedToId,
			link: FeedLink,
			linkName: FeedLinkName,
			linkCaption: FeedLinkCaption,
			linkDescription: FeedLinkDescription,
			picture: FeedPicture,
			mediaSource: FeedMediaSource, 
			actionName: FeedActionName,
			actionLink: FeedActionLink,
			reference: FeedReference,
			properties: feedProperties,
			callback: Callback
			);

	}
	void CallFBAPI()
	{
		FB.API(ApiQuery, Facebook.HttpMethod.GET, Callback);
	}
	/// <summary>
	/// Handles results from both the feed post and the API query. An error returns early after
	/// scheduling DisableBG; otherwise the branch depends on whether ApiQuery contains "/picture",
	/// in which case the response texture is kept instead of the text.
	/// </summary>
	private void Callback(FBResult result)
	{	
		lastResponseTexture = null;
		if (result.Error != null)
		{
			lastResponse = "Error Response:\n" + result.Error;
			print("Shring Failed");
			PostingText.text = "Sharing Failed.".TranslateIfAvailable();
			Invoke("DisableBG",1);
			return;
		}
		else if (!ApiQuery.Contains("/picture"))
		{
			lastResponse = "Success Response:\n" + result.Text;
			print("Shring success");
			ResetOnCompleted();
		}
		else
		{
			lastResponseTexture = result.Texture;
			print("Shring success....2");
			lastResponse = "Success Response:\n";
		}
		// A successful result whose text contains "cancelled" is still shown as a failure; any
		// other success shows the completed text.
		if(lastResponse.Contains("cancelled"))
		{
			print("CAl");
			PostingText.text = "Sharing Failed.".TranslateIfAvailable();
			Invoke("DisableBG",1);
			
		}
		else
		{
			print("Succs");
			ResetOnCompleted();
		}
	}
	// Use this for initialization
	void Start ()
	{
		// Instance is assigned here, after Awake, and FB.Init is called again even when Awake
		// already called it.
		Instance = this;
		CallFBInit();
	}

	/// <summary>
	/// Locks the screen for a share: shows TranspernetBG, disables the log-out button's collider
	/// and switches PRIDALIN.InputX off. DisableBG undoes each of these.
	/// </summary>
	void DisableScreen()
	{

		PostingText.text =  "Please Wait...".TranslateIfAvailable();
		LogOutButton.GetComponent<Collider>().enabled =false;
		TranspernetBG.SetActive(true);
		PRIDALIN.InputX.enabled=false;
	}

	/// <summary>
	/// Callers set SplashScreenManager.PostStatus to "Feeding" first, so that a login taken on the
	/// way continues into the post.
	/// </summary>
	public void CallFacebookFeed()
	{

		DisableScreen();
		if(FB.IsLoggedIn)
		{
			CallFBFeed();
		}
		else
		{
			print("Not logged In..Pls Login");
			CallFBLogin();
		}
	}
	void ResetOnCompleted()
	{
		PostingText.text = "Shared Completed.".TranslateIfAvailable();
		Invoke("DisableBG",1);
	}
	/// <summary>
	/// Besides undoing DisableScreen, clears PostStatus and the message, so a later login that is
	/// not part of a share does not post.
	/// </summary>
	void DisableBG()
	{
		TranspernetBG.SetActive(false);
		LogOutButton.GetComponent<Collider>().enabled =true;
		SplashScreenManager.PostStatus=string.Empty;
		PostingText.text=string.Empty;
		PRIDALIN.InputX.enabled=true;
	}
}
