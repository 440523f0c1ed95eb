/*
 * Checks the main menu scene end to end on the stepped Engine: most tests load scene "1" or start
 * from Menu, feed clicks, keys, waits and sent messages through Run, and assert on positions,
 * texts, active flags, PlayerPrefs and the log text that Run returns. Facebook, analytics,
 * notifications, opened pages and sounds show up only as log lines in that text, so those tests
 * search it with Contains. State that is read at load, such as LANG, stored points and
 * FB.IsLoggedIn, is set before the load.
 */
using System;
using PRIDALIN;
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
	[Fact]
	public void OpeningShowsPointsPopsUpButtonsAndWalksZombies ()
	{
		// systemLanguage cuts this at the dot to fr_FR, finds no such key, then tries fr and gets
		// French, which the Title_French texture check depends on.
		Environment.SetEnvironmentVariable("LANG", "fr_FR.UTF-8");
		PlayerPrefs.SetInt("TotalEarnedPoints", 120);
		Scenes.Load("1");
		// The waits put the checks at 0.5, 2.0 and 2.5 seconds after the load: the sound button is
		// still at scale 0 at 0.5, input is still off at 2.0 and back on by 2.5, so a change to
		// the opening's timing moves these checks.
		string log = Run("wait 0.5");
		Assert.Equal(0, Find("Action_2Sound").transform.localScale.x);
		log += Run("wait 1.5");
		Assert.False(InputX.enabled);
		log += Run("wait 0.5");
		Assert.True(InputX.enabled);
		Assert.Equal("120", Text("ScoreText"));
		Assert.Equal("Input : True", Get<GUIText>("InputText").text);
		// Assert.Equal on a Vector3 goes through its Equals, which accepts any difference under
		// 1e-5.
		Assert.Equal(new Vector3(0, 3, 0), At("Title"));
		Assert.Equal(1, Find("Action_2Sound").transform.localScale.x);
		Assert.Equal("Title_French", Get<Renderer>("Title").material.mainTexture.name);
		Assert.Contains("Sound MenuSlidingClip", log);
		Assert.Contains("Notification scheduled: ", log);
		Assert.Contains("screen view: Main Menu", log);
		Assert.NotNull(Find("MoreButton").GetComponent<CloseButton>());
		Vector3 zombie = At("SplashZombie1");
		Run("wait 2");
		// NotEqual uses the same 1e-5 tolerance, so the zombie must have moved further than that
		// in the 2 seconds.
		Assert.NotEqual(zombie, At("SplashZombie1"));
		Assert.StartsWith("SplashZombieWalk", Get<Renderer>("SplashZombie1").material.mainTexture.name);
	}

	[Fact]
	public void PlayShrinksButtonsFadesAndLoadsTheUpgradeScreen ()
	{
		Menu();
		Run("click Action_1PlayButton", "wait 0.8");
		Assert.Equal(0, Find("Action_2Sound").transform.localScale.x);
		Assert.True(Get<Renderer>("FadeScreen").material.color.a > 0);
		string log = Run("wait 0.5");
		Assert.Contains("LoadLevel LoadingScene", log);
		Assert.Contains("LoadLevel 2", log);
		// The screen view may come in the 0.5 s wait or in the extra 0.2 s, so both logs are
		// searched together; the first is already read before the extra wait runs.
		Assert.Contains("screen view: Upgrade Screen", log + Run("wait 0.2"));
	}

	[Fact]
	public void SoundButtonTogglesTheSounds ()
	{
		Menu();
		Assert.Contains("Sounds stopped", Run("click Action_2Sound"));
		Assert.False(SoundManager.IsSoundOn);
		// The trailing space keeps "Sounds stopped" from matching; any played clip logs "Sound "
		// and its name.
		Assert.DoesNotContain("Sound ", Run("send SoundManager PlayJumpSound"));
		Run("click Action_2Sound");
		// Debug.Log prints a message repeated at once only as a count, so this check relies on no
		// JumpClip line coming just before it.
		Assert.Contains("Sound JumpClip", Run("send SoundManager PlayJumpSound"));
	}

	[Fact]
	public void HelpSlidesInAndTheBackKeySlidesItOut ()
	{
		Menu();
		Run("click Action_4HelpScreen", "wait 1.2");
		// HelpScreen slides between x 20 and 0; a single float is compared exactly, without the
		// Vector3 tolerance, so the slide must end on 0 and on 20.
		Assert.Equal(0, At("HelpScreen").x);
		Run("key Escape", "wait 1.2");
		Assert.Equal(20, At("HelpScreen").x);
		// The back key must also set the home view flag again.
		Assert.True(PRIDALINExitPopupInteraction.IsHomeView);
	}

	[Fact]
	public void BugReportSlidesInAndOut ()
	{
		Menu();
		Run("click Action_7ReportBug", "wait 1.2");
		Assert.Equal(0, At("BRScreen").x);
		// The collider object is active only while the screen is shown.
		Assert.True(Find("BRScreenCollider").activeSelf);
		Run("click Action_8CloseBRScreen", "wait 1.2");
		Assert.Equal(20, At("BRScreen").x);
		Assert.False(Find("BRScreenCollider").activeSelf);
	}

	[Fact]
	public void ResetAsksAndDeletesOnlyTheCompletedLevels ()
	{
		Menu();
		PlayerPrefs.SetInt("CompletedLevels", 5);
		PlayerPrefs.SetInt("TotalEarnedPoints", 9);
		// No must leave the data; GetInt gives 0 for a deleted key and for a stored 0 alike, so
		// the later zero checks pass either way.
		Run("click Action_6ResetAllLevelData", "wait 0.5", "click Action_8ResetNo", "wait 0.7");
		Assert.Equal(5, PlayerPrefs.GetInt("CompletedLevels"));
		Assert.False(Find("ResetScreenTranspernetBG").activeSelf);
		Run("click Action_6ResetAllLevelData", "wait 0.5");
		Assert.True(Find("ResetScreenTranspernetBG").activeSelf);
		Run("click Action_7ResetYes", "wait 0.7");
		Assert.Equal(0, PlayerPrefs.GetInt("CompletedLevels"));
		// Yes clears only CompletedLevels; the points go only through Action_1TempDelete.
		Assert.Equal(9, PlayerPrefs.GetInt("TotalEarnedPoints"));
		Run("click Action_1TempDelete");
		Assert.Equal(0, PlayerPrefs.GetInt("TotalEarnedPoints"));
	}

	[Fact]
	public void LanguageMenuSetsTheLanguageOfLaterTexts ()
	{
		Menu();
		Run("key L");
		// Key L shows this menu, and picking a language hides it again.
		Assert.True(Find("LaungeMenu").activeSelf);
		Run("click Action_2Spanish");
		Assert.False(Find("LaungeMenu").activeSelf);
		Run("wait 1", "click Action_FacebookLogOut");
		// Texts made after the choice come in the chosen language, here the log-out message.
		Assert.Equal("Sesión cerrada correctamente", Text("PostingText"));
		Run("wait 1", "click Action_5Share");
		// Share shows the same menu, and Back from it hides it.
		Assert.True(Find("LaungeMenu").activeSelf);
		Run("click Action_BackFromShare");
		Assert.False(Find("LaungeMenu").activeSelf);
		Run("key L", "click Action_4Chinese", "wait 1", "click Action_FacebookLogOut");
		// A second choice replaces the first.
		Assert.Equal("已成功退出登录", Text("PostingText"));
	}

	[Fact]
	public void MoreGamesOpensThePage ()
	{
		Menu();
		// The button only logs the page it would open, through Application.OpenURL.
		Assert.Contains("OpenURL http://moregames.example/iphoneapps/moregames.html", Run("click Action_3More"));
	}

	[Fact]
	public void ShareLogsInPostsTheScoreAndGivesInputBack ()
	{
		PlayerPrefs.SetInt("TotalEarnedPoints", 42);
		Menu();
		string log = Run("click Action_FacebookShare");
		// Before any answer arrives, the waiting text shows and input is off.
		Assert.Equal("Please Wait...", Text("PostingText"));
		Assert.False(InputX.enabled);
		// Each FB call answers 0.5 s after it is made, so a login and then a feed take about 1.0
		// s, which this 1.1 s wait covers.
		log += Run("wait 1.1");
		Assert.Contains("FB.Login", log);
		// FB.Feed logs the link name and description joined by a space, so this covers the score
		// text of the post.
		Assert.Contains("FB.Feed Zombie shooter Score : 42", log);
		Assert.Equal("Shared Completed.", Text("PostingText"));
		// A second later the status text is cleared, the backdrop hidden, input back on, and the
		// log-out button shown for the logged-in state.
		Run("wait 1");
		Assert.Equal("", Text("PostingText"));
		Assert.False(Find("TranspernetBG").activeSelf);
		Assert.True(InputX.enabled);
		Assert.True(Find("LogOutButton").activeSelf);
	}

	// ShareController once set its own PostStatus, so a login from ShareButton never posted.
	[Fact]
	public void ShareButtonLogsInAndPosts ()
	{
		Menu();
		// FB.Feed in the log shows that the login's answer led on to a post.
		Assert.Contains("FB.Feed", Run("click ShareButton", "wait 1.1"));
		Assert.Equal("Shared Completed.", Text("PostingText"));
	}

	[Fact]
	public void LogOutTellsHidesTheButtonAndGivesInputBack ()
	{
		// Set before the load, so the scene opens logged in with the log-out button shown.
		FB.IsLoggedIn = true;
		Menu();
		Assert.Contains("FB.Logout", Run("click Action_FacebookLogOut"));
		Assert.Equal("Logged Out successfully", Text("PostingText"));
		Assert.False(Find("LogOutButton").activeSelf);
		// Input stays off while the message shows and comes back within 0.5 s.
		Assert.False(InputX.enabled);
		Run("wait 0.5");
		Assert.True(InputX.enabled);
		Assert.Equal("", Text("PostingText"));
	}

	[Fact]
	public void LogOutButtonLogsOut ()
	{
		FB.IsLoggedIn = true;
		Menu();
		Assert.True(Find("LogOutButton").activeSelf);
		Run("click LogOutButton");
		Assert.False(FB.IsLoggedIn);
		Assert.False(Find("LogOutButton").activeSelf);
	}

	[Fact]
	public void StartAlertShowsTheElementAndYesOpensTheStore ()
	{
		Scenes.Load("1");
		// By 2.5 s the alert element is active and the promotion has not disabled input.
		Run("wait 2.5");
		Assert.True(Find("PRIDALINStartAlert").activeSelf);
		Assert.False(PRIDALINPromotionV2.Instance.IsPromotionalInputDisabled);
		Run("wait 1");
		// After one more second the shared parent has settled here, compared with the 1e-5
		// tolerance.
		Assert.Equal(new Vector3(0, 0, -1.651632f), At("CommonParent"));
		Assert.Equal("Promoted Game", Text("PRIDALINStartAlert_Title_Text"));
		Assert.Equal("Run from the zombies, FREE today!", Text("PRIDALINStartAlert_Message"));
		Assert.Equal("Later", PRIDALINStartAlert.Instance.No.text);
		// Colours are compared as text to three decimals, so 128/255 = 0.50196 passes as 0.502;
		// Color has no Equals of its own, so comparing the structs would need exactly equal
		// fields.
		Assert.Equal(new Color(1, 128f / 255, 0).ToString(), Get<Renderer>("PRIDALINStartAlert_UpperPanel").material.color.ToString());
		Assert.Contains("OpenURL http://store.example/promoted-game", Run("click PRIDALINStartAlert_Yes_Btn", "wait 1.1"));
		Assert.False(Find("PRIDALINStartAlert").activeSelf);
		Assert.True(InputX.enabled);
	}

	[Fact]
	public void StartAlertNoClosesWithoutTheStore ()
	{
		Menu();
		// No closes the alert without logging any OpenURL.
		Assert.DoesNotContain("OpenURL", Run("click PRIDALINStartAlert_No_Btn", "wait 1.1"));
		Assert.False(Find("PRIDALINStartAlert").activeSelf);
	}

	// The button flag other than "0" names the first label Yes; a bad colour gives the default colours.
	[Fact]
	public void StartAlertSwapsLabelsAndFallsBackOnBadColours ()
	{
		Scenes.Load("1");
		Run("wait 0.1");
		// The element's button texts and colour are changed before the 2 s wait, and the checks
		// expect the alert to show the changed ones.
		PRIDALINStartAlert alert = PRIDALINStartAlert.Instance;
		alert.AssignedElement.ButtonText = "Yes_1,No_0";
		alert.AssignedElement.ButtonColor = "#12";
		Run("wait 2");
		// With the swap, the No field holds the object named Yes_Btn, and a click on that object
		// still opens the store.
		Assert.Equal("PRIDALINStartAlert_Yes_Btn", alert.No.name);
		Assert.Equal(Color.white.ToString(), alert.Title.color.ToString());
		// "#12" gives no colour, so the button, background and title take the default colours
		// checked here.
		Assert.Equal(new Color(0, 0, 1).ToString(), alert.ButtonRenderer.sharedMaterial.color.ToString());
		Assert.Equal(new Color(220f / 255, 1, 1).ToString(), alert.MainBGRenderer.sharedMaterial.color.ToString());
		Run("wait 1");
		Assert.Contains("OpenURL", Run("click PRIDALINStartAlert_Yes_Btn"));
	}

	[Fact]
	public void SetTextWrapsALongMessage ()
	{
		Menu();
		TextMesh message = PRIDALINStartAlert.Instance.Message;
		// With 3, the text breaks before the last word and the first line keeps its trailing
		// space.
		PRIDALINStartAlert.Instance.SetText(message, 3);
		Assert.Equal("Run from the zombies, FREE \ntoday!", message.text);
	}

	[Fact]
	public void MoreButtonAndPKeyShowTheMorePopUp ()
	{
		Menu();
		// The pop-up starts hidden; MoreButton and key P each show it, and MorePopUpClose hides
		// it.
		Assert.False(Find("MorePopUp").activeSelf);
		Run("click MoreButton");
		Assert.True(Find("MorePopUp").activeSelf);
		Run("click MorePopUpClose");
		Assert.False(Find("MorePopUp").activeSelf);
		Run("key P");
		Assert.True(Find("MorePopUp").activeSelf);
	}

	[Fact]
	public void BackKeyOnTheHomeViewQuits ()
	{
		Menu();
		// On the home view the back key logs Quit through Application.Quit.
		Assert.Contains("Quit", Run("key Escape"));
	}

	[Fact]
	public void BackKeyClosesTheResetShareAndBugReportScreens ()
	{
		Menu();
		PlayerPrefs.SetInt("CompletedLevels", 5);
		// Escape on the reset question must act like No and keep the data; it then closes the
		// share menu and the bug report screen in turn.
		Run("click Action_6ResetAllLevelData", "wait 0.5", "key Escape", "wait 0.7");
		Assert.False(Find("ResetScreenTranspernetBG").activeSelf);
		Assert.Equal(5, PlayerPrefs.GetInt("CompletedLevels"));
		Run("click Action_5Share", "key Escape");
		Assert.False(Find("LaungeMenu").activeSelf);
		Run("click Action_7ReportBug", "wait 1.2", "key Escape", "wait 1.2");
		Assert.Equal(20, At("BRScreen").x);
		// None of these back presses may lead to Quit, checked over a further 0.1 s.
		Assert.DoesNotContain("Quit", Run("wait 0.1"));
	}

	[Fact]
	public void InputXOffIgnoresButtonsAndKeys ()
	{
		Menu();
		// With input off, clicks and keys change nothing and InputText reports False.
		InputX.enabled = false;
		Run("click Action_4HelpScreen", "key L", "wait 1.2");
		Assert.Equal(20, At("HelpScreen").x);
		Assert.False(Find("LaungeMenu").activeSelf);
		Assert.Equal("Input : False", Get<GUIText>("InputText").text);
	}

	[Fact]
	public void FeedErrorOrCancelEndsAsAFailure ()
	{
		Menu();
		// The answer is sent straight to FBShare's Callback, with an error set.
		Find("FBShare").SendMessage("Callback", new FBResult("", "network down"));
		Assert.Equal("Sharing Failed.", Text("PostingText"));
		// After 1.2 s the status clears and input comes back.
		Run("wait 1.2");
		Assert.Equal("", Text("PostingText"));
		Assert.True(InputX.enabled);
		// An answer with no error but a text saying the post was cancelled must fail too.
		Find("FBShare").SendMessage("Callback", new FBResult("Post cancelled"));
		Assert.Equal("Sharing Failed.", Text("PostingText"));
	}

	[Fact]
	public void TranslateKeepsWhatTheTableLacks ()
	{
		// Set directly, without a scene; text the table lacks, such as a number, comes back
		// unchanged.
		PRIDALINLocalizationController.CurrentLanguage = PRIDALINLocalizationController.Language.Japanese;
		Assert.Equal("120", "120".TranslateIfAvailable());
		Assert.Equal("スコア :", "Score :".TranslateIfAvailable());
	}
}
