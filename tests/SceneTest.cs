using System;
using System.IO;
using PRIDALIN;
using UnityEngine;
using Xunit;

// The engine stand-in is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts a fresh engine and drives the example's scenes with its commands.
public abstract class SceneTest
{
	StringWriter output = new StringWriter();

	protected SceneTest ()
	{
		Engine.Reset();
		Environment.SetEnvironmentVariable("LANG", null);
		Application.platform = RuntimePlatform.LinuxPlayer;
		InputX.enabled = SoundManager.IsSoundOn = true;
		FB.IsLoggedIn = PlayerPowerPickUpManager.IsShielded = false;
		AndroidHardwareBackManager.SplashStatus = SplashScreenManager.PostStatus = UIController.InputCommand = string.Empty;
		PRIDALINLocalizationController.CurrentLanguage = PRIDALINLocalizationController.Language.English;
		Console.SetOut(output);
	}

	// Runs the commands and answers what was printed since the last call.
	protected string Run (params string[] commands)
	{
		output.GetStringBuilder().Clear();
		foreach (string c in commands)
			Scenes.Command(c);
		return output.ToString();
	}

	// The menu, 3.5 s in: buttons up and the start alert shown.
	protected string Menu ()
	{
		Scenes.Load("1");
		return Run("wait 3.5");
	}

	// The play area with the player welcomed and input on.
	protected void Play ()
	{
		Scenes.Load("3");
		Run("send Player WelcomePlayer", "wait 1.2");
	}

	protected static GameObject Find (string name) { return Engine.Find(name); }
	protected static T Get<T> (string name) { return Engine.Find(name).GetComponent<T>(); }
	protected static Vector3 At (string name) { return Engine.Find(name).transform.localPosition; }
	protected static string Text (string name) { return Get<TextMesh>(name).text; }
}
