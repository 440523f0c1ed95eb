/*
 * Runs the main menu scene. Start reads the saved point total into ScoreText, animates the title
 * and buttons in after one second, opens the promotion pop-up after two and schedules a local
 * notification. Update passes input to ButtonXExtension.ProcessInput with this component and
 * SplashCam. The Action_ methods open pop-ups, change language or sound, clear saved data, or
 * start a Facebook share or log-out through FBS. Most transitions pair an Animation2D.DoAnimate
 * tween with Invoke timers, so the Invoke delays decide when input comes back relative to each
 * tween's length.
 */
using UnityEngine;
using PRIDALIN;
using Facebook;

/// <summary>
/// Main menu. Each pop-up turns PRIDALIN.InputX off and schedules EnableInput to run after its
/// animation.
/// </summary>
public class SplashScreenManager : MonoBehaviour {
	/// <summary>
	/// FBShare.LoginCallback reads this: "Feeding" makes a completed login continue into the post,
	/// and FBShare.DisableBG clears it.
	/// </summary>
	public static string PostStatus =string.Empty;
	public static SplashScreenManager Instance;
	public Camera SplashCam;
	/// <summary>
	/// Per-button start delays, indexed the same as Buttons; it needs at least as many entries as
	/// Buttons or the pop loops index past its end.
	/// </summary>
	public float[] Delays;
	public GameObject[] Buttons;
	public PRIDALINAnimationCurve PopUpCurve;
	public PRIDALINAnimationCurve PopDownCurve;

	public GameObject PlayTargetScale;
	public GameObject ButtonTargetScale;
	public GameObject Title;
	public GameObject TitleTargetPosition;
	public GameObject TitleInitialPosition;
	public GameObject HelpScreen;
	public GameObject HelpScreenInitial;
	public GameObject HelpScreenTarget;
	public FadeScreen FS;

	public GameObject BRScreen;
	public GameObject BRScreenInitial;
	public GameObject BRScreenTarget;
	public GameObject BRScreenCollider;
	
	public GameObject MoreBtn;
	public GameObject ColliderMain;
	public TextMesh ScoreText;
	/// <summary>
	/// Saved TotalEarnedPoints, read once in Start and reused as the score in share text.
	/// </summary>
	int tempCoin;


	public GameObject AppPromotionButton;
	public GameObject Resetscreen;
	public GameObject ResetScreenInitial;
	public GameObject ResetScreenTarget;
	public GameObject ResetScreenTranspernetBG;


	public SoundManager SM;

		public GameObject LaungeMenu;
	public LocalizationByPRIDALIN L_PRIDALIN;
	public FBShare FBS;
	public string StoreLink;

	public GameObject ZombieParent;
	public FadeScreen PlayAreaFS;
	// Use this for initialization
	void Awake(){

		Instance=this;
		// Runs in Awake so it comes before the GetInt call in Start.
		PRIDALIN.PlayerPrefsX.Init();

	}
	void OnInitComplete()
	{
		Debug.Log("FB.Init completed: Is user logged in? " + FB.IsLoggedIn);

	}
	
	void OnHideUnity()
	{

	}

	void Start () {

		// Will Enter there After All Scripts Awake Function are Finnish

		PRIDALIN.PlayerPrefsX.GetInt("TotalEarnedPoints", out tempCoin);
		ScoreText.text = tempCoin.ToString().TranslateIfAvailable();
		PRIDALINExitPopupInteraction.HomeViewStarted();

		// Buttons start at 1 s and their input lock lifts 1.2 s later, at 2.2 s, after the
		// promotion pop-up has opened at 2 s.
		Invoke("ButtonPopUpAnimation",1);
		Invoke("CustomPopUP",2);
		PRIDALINAndroidNotification.Instance.ScheduleLocalNotification("Zombies Shootout".TranslateIfAvailable(), "Zombies Infection is Rising. Clean the earth now !!".TranslateIfAvailable());
		PRIDALINPromotionV2.SetMoreBtn (MoreBtn);

		Debug.Log("I"+PRIDALIN.InputX.enabled);
	}


	void CustomPopUP(){
		Debug.Log("I2"+PRIDALIN.InputX.enabled);
		PRIDALINPromotionV2.Instance.AtGameStart ();

		Debug.Log("I3"+PRIDALIN.InputX.enabled);
	}

	void DisableBRScreenCollider()
	{
		BRScreenCollider.SetActive(false);
	}
	/// <summary>
	/// BRScreenCollider is turned on before the panel slides in, and input returns at 1.1 s, just
	/// after the 1 s tween.
	/// </summary>
	public void PlayBRScreenInAnimation()
	{
		DisableInput();
		BRScreenCollider.SetActive(true);
		Invoke("EnableInput",1.1f);
		Animation2D.DoAnimate(BRScreen.transform, BRScreenTarget.transform.localPosition, Animation2D.AnimationMode.LocalPosition, false, 0.0f, PopUpCurve,1,new Vector3(1,1,1));
	}
	/// <summary>
	/// The collider stays on for 0.5 s, halfway through the 1 s slide out, and input returns at 1
	/// s.
	/// </summary>
	public void PlayBRScreenOutAnimation()
	{
		DisableInput();
		Invoke("EnableInput",1f);
		Animation2D.DoAnimate(BRScreen.transform, BRScreenInitial.transform.localPosition, Animation2D.AnimationMode.LocalPosition, false, 0.0f, PopUpCurve,1,new Vector3(1,1,1));
		Invoke("DisableBRScreenCollider",0.5f);
	}
	
	/// <summary>
	/// Fades the screen out and brings the buttons back one second later.
	/// </summary>
	public void SpashFadeOut()
	{
		FS.ScreenFadeOut();
		Invoke("ButtonPopUpAnimation", 1);
	}
	public void PlayHelpInAnimation()
	{
		DisableInput();
		Invoke("EnableInput",1.1f);
		Animation2D.DoAnimate(HelpScreen.transform, HelpScreenTarget.transform.localPosition, Animation2D.AnimationMode.LocalPosition, false, 0.0f, PopUpCurve,1,new Vector3(1,1,1));
	}
	public void PlayHelpOutAnimation()
	{
		PRIDALINExitPopupInteraction.HomeViewStarted();

		DisableInput();
		Invoke("EnableInput",1.1f);
		Animation2D.DoAnimate(HelpScreen.transform, HelpScreenInitial.transform.localPosition, Animation2D.AnimationMode.LocalPosition, false, 0.0f, PopUpCurve,1,new Vector3(1,1,1));
	
	}
	void Update()
	{
		
		ButtonXExtension.ProcessInput(this,SplashCam);
		// The L key opens LaungeMenu, like Action_5Share, but does not set SplashStatus.
		if(InputX.GetKeyUp(KeyCode.L))
		{

			LaungeMenu.SetActive(true);
		}

	}
	
	//Reset_Data
	public void Action_6ResetAllLevelData()
	{
		// Unlike the other pop-ups, opening this confirmation does not lock input.
		PlayConfirmPopUpAnimation();
		AndroidHardwareBackManager.SplashStatus="ResetScreen";
	}
	public void Action_7ResetYes()
	{
		PlayPopUpConfirmPopDownAnimation();
		// Deletes only CompletedLevels; TotalEarnedPoints and the shown score are left as they
		// are.
		PlayerPrefs.DeleteKey("CompletedLevels");

		DisableInput();
		// The 0.6 s lock covers the 0.45 s pop-down tween.
		Invoke("EnableInput",0.6f);
		
		
	}
	public void Action_8ResetNo()
	{
		PlayPopUpConfirmPopDownAnimation();
		DisableInput();
		Invoke("EnableInput",0.6f);

		
	}
	public void PlayConfirmPopUpAnimation()
	{
		ResetScreenTranspernetBG.SetActive(true);
		Animation2D.DoAnimate(Resetscreen.transform, ResetScreenTarget.transform.localScale, Animation2D.AnimationMode.LocalScale, false, 0.0f, PopUpCurve,0.45f,new Vector3(1,1,1));
	}
	public void PlayPopUpConfirmPopDownAnimation()
	{
		
		Animation2D.DoAnimate(Resetscreen.transform, ResetScreenInitial.transform.localScale, Animation2D.AnimationMode.LocalScale, false, 0.0f, PopDownCurve, 0.45f, new Vector3(1, 1, 1));
		// The background stays active for 0.5 s, past the 0.45 s shrink, and is then hidden.
		Invoke("DisableResetConfirmBGCollider",0.5f);

	}
	void DisableResetConfirmBGCollider()
	{
		ResetScreenTranspernetBG.SetActive(false);
	}

	// Play Button
	void Action_1PlayButton()
	{
		Debug.Log("Play Button Call");
		ButtonsPopDownAnimation();
		// Timers in order: pop-down at once, fade-in at 0.5 s and scene load at 1 s. Input stays
		// off because ButtonsPopDownAnimation disabled it and nothing here turns it back on.
		Invoke("FadeInSplash",0.5f);
		Invoke("StartTheGame",1f);
		PRIDALINExitPopupInteraction.HomeViewEnded();
	}
	// Score
	void Action_2ScoreButton_TouchDown()
	{
	}
	void Action_2ScoreButton()
	{
	}
	
	// Sound
	void Action_2Sound()
	{
		// The toggle depends on SoundManager's static IsSoundOn flag, not on any state of SM.
		if(SoundManager.IsSoundOn)
		{
			SM.OffTheSound();
		}
		else
		{
			SM.OnTheSound();
		}
	}

	
	// Option
	void Action_4Option_TouchDown()
	{
	}
	void Action_5Share()
	{
			LaungeMenu.SetActive(true);
		AndroidHardwareBackManager.SplashStatus="ShareScreen";
	}
	void Action_4MoreButton_TouchDown()
	{
	}
	
	void Action_3More()
	{
		Application.OpenURL("http://moregames.example/iphoneapps/moregames.html");
	}
	
	// Help
	void Action_5HelpButton_TouchDown()
	{
	}
	
	void Action_5HelpButton()
	{
	}
	
	// Associated with delete_data button (Not an Art Asset)
	void Action_1TempDelete()
	{
		// Removes every saved key, including TotalEarnedPoints and CompletedLevels.
		PlayerPrefs.DeleteAll();
	}
	void Action_4HelpScreen()
	{
		PRIDALINExitPopupInteraction.HomeViewEnded();
		PlayHelpInAnimation();
		AndroidHardwareBackManager.SplashStatus="HelpScreen";
	}
		// Only Share

	public void Action_BackFromShare(){
		LaungeMenu.SetActive(false);
	}

	// Only Language
	void Action_2Spanish()
	{
		L_PRIDALIN.currentLanguage = PRIDALINLocalizationController.Language.Spanish;
		LaungeMenu.SetActive(false);
		
	}
	void Action_3Arabic()
	{
		L_PRIDALIN.currentLanguage = PRIDALINLocalizationController.Language.Arabic;
		LaungeMenu.SetActive(false);
		
	}
	void Action_4Chinese()
	{
		L_PRIDALIN.currentLanguage = PRIDALINLocalizationController.Language.Chinese;
		LaungeMenu.SetActive(false);
		
	}
	void Action_5French()
	{
		L_PRIDALIN.currentLanguage = PRIDALINLocalizationController.Language.French;
		LaungeMenu.SetActive(false);
	}
	void Action_6Japanese()
	{
		L_PRIDALIN.currentLanguage = PRIDALINLocalizationController.Language.Japanese;
		LaungeMenu.SetActive(false);
	}

	void Action_FacebookLogOut()
	{
		// Input is locked and the message shown for 0.5 s, then ReEnableInput clears both.
		FB.Logout();
		PRIDALIN.InputX.enabled=false;
		FBS.PostingText.text=  "Logged Out successfully".TranslateIfAvailable();
		FBS.LogOutButton.SetActive(false);
		Invoke("ReEnableInput",0.5f);
	}
	void ReEnableInput(){
				PRIDALIN.InputX.enabled=true;
		FBS.PostingText.text=string.Empty;
	}
	void Action_FacebookShare()
	{
		string scoreString = "Score :".TranslateIfAvailable();

		// Example: with the label translated as "Score :" and tempCoin 120, the description
		// becomes "Score : 120".
		FBS.FeedLinkDescription = scoreString+" "+tempCoin.ToString();
		// Sets this class's static PostStatus, which FBShare.LoginCallback checks, before starting
		// the post.
		PostStatus="Feeding";
		FBS.CallFacebookFeed();
	}
	void Action_ShareAll()
	{
		string FullText="";
		string scoreString = "Score :".TranslateIfAvailable();
		FullText = scoreString+" "+tempCoin.ToString();

	}

	void Action_7ReportBug()
	{
		PlayBRScreenInAnimation();
		AndroidHardwareBackManager.SplashStatus="BugReportScreen";
	}
	void Action_8CloseBRScreen()
	{
		PlayBRScreenOutAnimation();
	}
	void PlayLanguageMenuDownAnimation ()
	{		
		
	}

	public void ButtonPopUpAnimation()
	{
		// When the field is empty, SM is looked up through the object named SoundManager.
		if(!SM)
		{
			SM = GameObject.Find("SoundManager").GetComponent<SoundManager>();	
		}

		SM.PlayMenuSlidingSound();
		DisableInput();
        ZombieParent.SetActive(true);
		// DontRequireReceiver lets children that have no StartWalking1 method ignore the message.
		ZombieParent.BroadcastMessage("StartWalking1",SendMessageOptions.DontRequireReceiver);
		// Buttons[0] grows to PlayTargetScale and the rest grow to ButtonTargetScale, each after
		// its own Delays entry. Input comes back at 1.2 s whatever those delays are.
		Animation2D.DoAnimate(Buttons[0].transform, PlayTargetScale.transform.localScale, Animation2D.AnimationMode.LocalScale, false, Delays[0], PopUpCurve,0.3f,new Vector3(1,1,1));
		Animation2D.DoAnimate(Title.transform, TitleTargetPosition.transform.localPosition, Animation2D.AnimationMode.LocalPosition, false, 0.0f, PopUpCurve,0.3f,new Vector3(1,1,1));
		for (int i = 1; i < Buttons.Length; i++)
		{
			Animation2D.DoAnimate(Buttons[i].transform, ButtonTargetScale.transform.localScale, Animation2D.AnimationMode.LocalScale, false, Delays[i], PopUpCurve,0.3f,new Vector3(1,1,1));
		}
		Invoke("EnableInput",1.2f);
	}
	void ButtonsPopDownAnimation()
	{
		
		DisableInput();
		Animation2D.DoAnimate(Title.transform, TitleInitialPosition.transform.localPosition, Animation2D.AnimationMode.LocalPosition, false, 0.0f, PopDownCurve,0.3f,new Vector3(1,1,1));
		for (int i = 0; i < Buttons.Length; i++)
		{
			// Every button shrinks to zero scale, using the same per-button delays as the pop-up.
			Animation2D.DoAnimate(Buttons[i].transform, new Vector3(0, 0, 0), Animation2D.AnimationMode.LocalScale, false, Delays[i], PopDownCurve,0.3f,new Vector3(1,1,1));
		}
	}
	void DisableInput()
	{
			PRIDALIN.InputX.enabled=false;
	}

	void EnableInput()
	{
		PRIDALIN.InputX.enabled=true;
	}
	void FadeInSplash()
	{
		FS.ScreenFadeIn();
	}
	void StartTheGame()
	{

		// SceneIndex is set before the load, so it is already in place when LoadingScene starts.
		LoadingManager.SceneIndex =2;	
		Application.LoadLevel("LoadingScene");
			
	}
}
