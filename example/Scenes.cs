// Plays Unity's part: builds each scene as objects in code, with blank placeholder art, and reads the host's commands.
using System;
using System.Globalization;
using System.Reflection;
using PRIDALIN;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Build is registered as Engine.BuildLevel before it builds the first level; Program starts
	/// with "1", the menu.
	/// </summary>
	public static void Load (string level)
	{
		Engine.BuildLevel = Build;
		Build(level);
	}

	static void Build (string level)
	{
		// Level names pick the scene: "LoadingScene" holds only a LoadingManager, "1" is the menu
		// and "2" the upgrade screen; any other name, "3" for example, builds the play area.
		if (level == "LoadingScene")
			Add<LoadingManager>(new GameObject("LoadingManager"));
		else if (level == "1")
			Menu();
		else if (level == "2")
			Upgrade();
		else
			PlayArea();
	}

	// wait S, click NAME, key K, hold K S, send NAME METHOD [N | X Y Z], show NAME
	public static void Command (string line)
	{
		// Empty entries are dropped, so runs of spaces act as one, and a blank line has no words
		// and does nothing.
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0)
			return;
		// The second word is looked up as an object name for every command, even where it is a
		// number or a key; only click, send and show report a failed lookup.
		GameObject g = w.Length > 1 ? Engine.Find(w[1]) : null;
		if (g == null && (w[0] == "click" || w[0] == "send" || w[0] == "show"))
			Console.WriteLine("No object named " + w[1]);
		else if (w[0] == "wait")
			Engine.Run(Number(w[1]));
		else if (w[0] == "click")
		{
			// Press and release use the same position, so the release ray meets the collider that
			// took the press, which ButtonXExtension needs before it sends the object's name.
			Engine.Mouse(g.transform.position, true);
			Engine.Step();
			Engine.Mouse(g.transform.position, false);
			Engine.Step();
		}
		else if (w[0] == "key" || w[0] == "hold")
		{
			// w[1] must be a KeyCode member name such as Escape; Enum.Parse throws on any other.
			KeyCode k = Enum.Parse<KeyCode>(w[1]);
			Engine.Key(k, true);
			Engine.Step();
			// hold keeps the key down for w[2] seconds between the press step and the release
			// step; key lets go after the one step.
			if (w[0] == "hold")
				Engine.Run(Number(w[2]));
			Engine.Key(k, false);
			Engine.Step();
		}
		else if (w[0] == "send")
			g.SendMessage(w[2], w.Length == 4 ? int.Parse(w[3]) : w.Length == 6 ? new Vector3(Number(w[3]), Number(w[4]), Number(w[5])) : null);
		else if (w[0] == "show")
			Console.WriteLine(Show(g));
		else
			Console.WriteLine("Unknown command: " + line);
	}

	public static string Show (GameObject g)
	{
		Transform t = g.transform;
		string s = g.name + ": active " + g.activeInHierarchy + ", position " + t.localPosition + ", scale " + t.localScale + ", angles " + t.localEulerAngles;
		if (g.GetComponent<TextMesh>())
			s += ", text \"" + g.GetComponent<TextMesh>().text + "\", text colour " + g.GetComponent<TextMesh>().color;
		if (g.GetComponent<GUIText>())
			s += ", text \"" + g.GetComponent<GUIText>().text + "\"";
		Renderer r = g.GetComponent<Renderer>();
		// An unset texture or shader prints as none; a texture from Blank prints the name given to
		// it, so a button shows its own name.
		if (r)
			s += ", texture " + (r.material.mainTexture ? r.material.mainTexture.name : "none") + ", shader " + (r.material.shader ? r.material.shader.name : "none") + ", colour " + r.material.color;
		return s;
	}

	static float Number (string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	static GameObject Obj (string name, Transform parent, float x, float y, float z = 0, float scale = 1)
	{
		GameObject g = new GameObject(name);
		// The parent is set before the local values, so they are measured from the parent; with
		// parent null they are world values.
		g.transform.parent = parent;
		g.transform.localPosition = new Vector3(x, y, z);
		// Only x and y take scale; z stays 1, so scale 0 starts an object flat at nothing.
		g.transform.localScale = new Vector3(scale, scale, 1);
		return g;
	}

	// A clickable object with a blank picture.
	static GameObject Button (string name, Transform parent, float x, float y, float z = 0, float scale = 1)
	{
		GameObject g = Obj(name, parent, x, y, z, scale);
		// This collider is what the raycasts in ButtonXExtension, CustomJoyStick and
		// PRIDALINPromotionV2 can hit.
		g.AddComponent<Collider>();
		g.AddComponent<Renderer>().material.mainTexture = Blank(name);
		return g;
	}

	static Texture2D Blank (string name) { return new Texture2D(4, 4) { name = name }; }

	// As Unity's serializer does, serializable fields start filled; clips are blank placeholders named after their field.
	static T Add<T> (GameObject g) where T : Component, new()
	{
		T c = g.AddComponent<T>();
		// GetFields() without flags lists public fields only, so private curves and clips stay as
		// the component left them; a matching public field is replaced even if its initializer set
		// it.
		foreach (FieldInfo f in typeof(T).GetFields())
			if (f.FieldType == typeof(PRIDALINAnimationCurve))
				f.SetValue(c, new PRIDALINAnimationCurve());
			else if (f.FieldType == typeof(AudioClip))
				f.SetValue(c, new AudioClip { name = f.Name });
		return c;
	}

	static SoundManager Sound ()
	{
		SoundManager sm = Add<SoundManager>(new GameObject("SoundManager"));
		// Add fills only curves and clips, so the AudioSource that SoundManager plays through is
		// added and wired here.
		sm.Source = sm.gameObject.AddComponent<AudioSource>();
		return sm;
	}

	static FramesAnimation Frames (GameObject g, string name)
	{
		FramesAnimation f = Add<FramesAnimation>(g);
		// Three frames named name1 to name3; at FramesPerSecond 1 one loop takes three seconds.
		f.Frames = new[] { Blank(name + "1"), Blank(name + "2"), Blank(name + "3") };
		// The renderer is added only when missing, so PlayerLower, which gets a walk and a jump
		// FramesAnimation, keeps one renderer that both write to.
		if (!g.GetComponent<Renderer>())
			g.AddComponent<Renderer>();
		return f;
	}

	static void Status (string screen)
	{
		Add<GoogleAnalytics>(new GameObject("GoogleAnalytics"));
		Add<GameStatus>(new GameObject("GameStatus")).ScreenName = screen;
	}

	static void Menu ()
	{
		Camera cam = new GameObject("SplashCam").AddComponent<Camera>();
		SplashScreenManager ssm = Add<SplashScreenManager>(new GameObject("SplashScreenManager"));
		ssm.SplashCam = cam;
		ssm.SM = Sound();
		ssm.L_PRIDALIN = Add<LocalizationByPRIDALIN>(new GameObject("Localization"));
		ssm.FS = Add<FadeScreen>(Obj("FadeScreen", null, 0, 0, 5, 20));
		// Alpha starts at 0, so the screen begins uncovered; ScreenFadeIn then raises it to 1 over
		// FadeTime, 0.5 seconds by default.
		ssm.FS.gameObject.AddComponent<Renderer>().material.color = new Color(0, 0, 0, 0);
		ssm.ScoreText = Obj("ScoreText", null, 4, 4).AddComponent<TextMesh>();

		// The title slides down and the buttons grow from nothing.
		ssm.Title = Obj("Title", null, 0, 8);
		ssm.Title.AddComponent<Renderer>();
		// The title is built at its initial marker, y 8, and its target is 5 units lower, at y 3.
		ssm.TitleInitialPosition = Obj("TitleInitialPosition", null, 0, 8);
		ssm.TitleTargetPosition = Obj("TitleTargetPosition", null, 0, 3);
		ssm.PlayTargetScale = Obj("PlayTargetScale", null, 0, 0, 0, 1.5f);
		ssm.ButtonTargetScale = Obj("ButtonTargetScale", null, 0, 0);
		// Each name is the message ButtonXExtension sends on release; with DontRequireReceiver, a
		// name that no method on the receiver matches does nothing.
		string[] names = { "Action_1PlayButton", "Action_2Sound", "Action_3More", "Action_4HelpScreen", "Action_5Share", "Action_6ResetAllLevelData", "Action_7ReportBug", "Action_1TempDelete", "Action_FacebookShare", "Action_FacebookLogOut" };
		ssm.Buttons = new GameObject[names.Length];
		ssm.Delays = new float[names.Length];
		for (int i = 0; i < names.Length; i++)
		{
			// x runs i * 1.5 - 7, from -7 for the play button to 6.5 for the tenth; the play
			// button sits alone at y 0, the rest on a row at y -3.5, all at scale 0.
			ssm.Buttons[i] = Button(names[i], null, i * 1.5f - 7, i == 0 ? 0 : -3.5f, 0, 0);
			// Delays step by 0.05, from 0 to 0.45 for the tenth button.
			ssm.Delays[i] = i * 0.05f;
		}

		// Help, bug report and reset screens, each in front of the menu.
		ssm.HelpScreen = Obj("HelpScreen", null, 20, 0, -1);
		// For the help and bug report screens the initial and target markers differ only in x, 20
		// against 0.
		ssm.HelpScreenInitial = Obj("HelpScreenInitial", null, 20, 0, -1);
		ssm.HelpScreenTarget = Obj("HelpScreenTarget", null, 0, 0, -1);
		ssm.BRScreen = Obj("BRScreen", null, 20, 0, -2);
		ssm.BRScreenInitial = Obj("BRScreenInitial", null, 20, 0, -2);
		ssm.BRScreenTarget = Obj("BRScreenTarget", null, 0, 0, -2);
		Button("Action_8CloseBRScreen", ssm.BRScreen.transform, 3, 3);
		ssm.BRScreenCollider = Button("BRScreenCollider", null, 0, 0, -1, 20);
		// Raycasts skip inactive objects, so this scale-20 collider blocks nothing until it is
		// turned on.
		ssm.BRScreenCollider.SetActive(false);
		// Unlike the help and bug report screens, the reset screen's markers differ in scale, 0
		// against 1, and not in position.
		ssm.Resetscreen = Obj("Resetscreen", null, 0, 0, -2, 0);
		ssm.ResetScreenInitial = Obj("ResetScreenInitial", null, 0, 0, 0, 0);
		ssm.ResetScreenTarget = Obj("ResetScreenTarget", null, 0, 0);
		Button("Action_7ResetYes", ssm.Resetscreen.transform, -1, 0);
		Button("Action_8ResetNo", ssm.Resetscreen.transform, 1, 0);
		ssm.ResetScreenTranspernetBG = Button("ResetScreenTranspernetBG", null, 0, 0, -1, 20);
		ssm.ResetScreenTranspernetBG.SetActive(false);
		ssm.LaungeMenu = Obj("LaungeMenu", null, 0, 0, -2);
		string[] languages = { "Action_2Spanish", "Action_3Arabic", "Action_4Chinese", "Action_5French", "Action_6Japanese", "Action_BackFromShare" };
		for (int i = 0; i < languages.Length; i++)
			Button(languages[i], ssm.LaungeMenu.transform, i * 1.5f - 3, 2);
		// Turning off the parent turns off all six language buttons with it.
		ssm.LaungeMenu.SetActive(false);

		// The walking zombies.
		ssm.ZombieParent = Obj("ZombieParent", null, 0, -3);
		for (int i = 1; i <= 2; i++)
		{
			// The zombies start at local x -2 and 2 under ZombieParent at y -3; each gets its own
			// target markers at local x -9 and 9.
			ZombieAnimationAtSplashScreen z = Add<ZombieAnimationAtSplashScreen>(Obj("SplashZombie" + i, ssm.ZombieParent.transform, i * 4 - 6, 0));
			z.Target1 = Obj("SplashZombieTarget" + i + "a", ssm.ZombieParent.transform, -9, 0).transform;
			z.Target2 = Obj("SplashZombieTarget" + i + "b", ssm.ZombieParent.transform, 9, 0).transform;
			z.ZombieScale = new Vector3(2.5f, 2.5f, 1);
			z.WalkFrams = Frames(z.gameObject, "SplashZombieWalk");
			z.WalkFrams.FramesPerSecond = 1;
		}
		// Components on an inactive object get no Update, so the zombies' components stay idle
		// until ZombieParent is turned on.
		ssm.ZombieParent.SetActive(false);

		// Facebook: the share and log-out buttons, the overlay and the message.
		ssm.FBS = Add<FBShare>(new GameObject("FBShare"));
		ssm.FBS.FeedLinkName = "Zombie shooter";
		ssm.FBS.PostingText = Obj("PostingText", null, 0, -4, -4).AddComponent<TextMesh>();
		ssm.FBS.TranspernetBG = Button("TranspernetBG", null, 0, 0, -3, 20);
		ssm.FBS.TranspernetBG.SetActive(false);
		ssm.FBS.LogOutButton = Button("LogOutButton", null, 7, -5.5f);
		Add<ShareController>(ssm.FBS.LogOutButton).FBS = ssm.FBS;
		Add<ShareController>(Button("ShareButton", null, 5, -5.5f)).FBS = ssm.FBS;

		// Promotion: the start alert, the more-games button and its pop-up.
		Add<PRIDALINPromotionV2>(new GameObject("PRIDALINPromotion"));
		Add<TestPRIDALINPromotionv2>(new GameObject("TestPRIDALINPromotionv2"));
		ssm.MoreBtn = Button("MoreBtn", null, 7, 4);
		Add<SetMoreBtnDemo>(new GameObject("SetMoreBtnDemo")).btn = ssm.MoreBtn;
		GameObject more = Obj("MorePopUp", null, 0, 0, -6);
		Add<PRIDALINMorePopUp>(more);
		Add<CloseButton>(Button("MorePopUpClose", more.transform, 3, 3));
		Alert();

		TitleMultiLanguage title = Add<TitleMultiLanguage>(new GameObject("TitleMultiLanguage"));
		title.L_PRIDALIN = ssm.L_PRIDALIN;
		title.GameTitle = ssm.Title;
		string[] titles = { "Arabic", "ChineseSimplified", "ChineseTraditional", "English", "French", "Japanese", "Russian", "Spanish" };
		title.TitleArray = Array.ConvertAll(titles, t => Blank("Title_" + t));
		Add<AndroidHardwareBackManager>(new GameObject("AndroidHardwareBackManager"));
		Add<PRIDALINAndroidNotification>(new GameObject("PRIDALINAndroidNotification"));
		Add<InputTest>(new GameObject("InputTest")).InputText = new GameObject("InputText").AddComponent<GUIText>();
		Status("Main Menu");
	}

	static void Alert ()
	{
		PRIDALINStartAlert a = Add<PRIDALINStartAlert>(new GameObject("PRIDALINStartAlert"));
		a.ThisCamera = Obj("Camera", a.transform, 0, 0).AddComponent<Camera>();
		// CommonParent sits at y 8, z -5 under the alert; every panel, text and button below is
		// placed relative to it.
		a.CommonParent = Obj("CommonParent", a.transform, 0, 8, -5).transform;
		a.Title = Obj("PRIDALINStartAlert_Title_Text", a.CommonParent, 0, 2).AddComponent<TextMesh>();
		a.Message = Obj("PRIDALINStartAlert_Message", a.CommonParent, 0, 0).AddComponent<TextMesh>();
		a.Message.gameObject.AddComponent<Renderer>();
		a.TitleRenderer = Obj("PRIDALINStartAlert_UpperPanel", a.CommonParent, 0, 2, 1).AddComponent<Renderer>();
		a.MainBGRenderer = Obj("PRIDALINStartAlert_BG", a.CommonParent, 0, 0, 2).AddComponent<Renderer>();
		Transform buttons = Obj("Btns", a.CommonParent, 0, -2).transform;
		GameObject no = Obj("PRIDALINStartAlert_No_Btn", buttons, -2, 0);
		a.ButtonRenderer = no.AddComponent<Renderer>();
		a.No = Button("Label_Text", no.transform, 0, 0, -1).AddComponent<TextMesh>();
		a.Yes = Button("Label_Text", Obj("PRIDALINStartAlert_Yes_Btn", buttons, 2, 0).transform, 0, 0, -1).AddComponent<TextMesh>();
		a.AssignedElement = new PRIDALINPromotionElement {
			GameName = "Promoted Game", ButtonText = "Later_0,Download_1", BackgroundMessage = "Run from the zombies, FREE today!",
			HeaderTextColor = "#FFFFFF", ButtonTextColor = "#000", HeaderColor = "#FF8000", ButtonColor = "#00C000", BackgroundColor = "#202020", BackgroundTextColor = "#FFFF00",
			StoreURL = "http://store.example/promoted-game" };
	}

	static GameControllerX Controller ()
	{
		GameControllerX gc = Add<GameControllerX>(new GameObject("GameController"));
		// An existing MainWeaponParent or MainWeapon is reused when Engine.Find returns one, so a
		// second build adds no duplicate.
		gc.MainWeaponParent = (Engine.Find("MainWeaponParent") ?? new GameObject("MainWeaponParent")).transform;
		gc.MainWeapon = (Engine.Find("MainWeapon") ?? Obj("MainWeapon", null, 0, 0)).transform;
		return gc;
	}

	static void Upgrade ()
	{
		Controller();
		Status("Upgrade Screen");
	}

	static void PlayArea ()
	{
		GameObject cam = Obj("MainCamera", null, 0, 0, -10);
		cam.AddComponent<Camera>();
		GameObject player = Obj("Player", null, -12, 0);
		PlayerController pc = Add<PlayerController>(player);
		pc.GC = Controller();
		pc.Player = pc.MainPlayer = player;
		pc.RelativeCamera = cam;
		pc.CamToShake = cam.transform;
		pc.CamDefaultPosition = new Vector3(0, 0, -10);
		pc.PlayerInitialPosition = Obj("PlayerInitialPosition", null, -12, 0).transform;
		// The player and its initial marker start at x -12; the target marker is 8 units to the
		// right, at -4.
		pc.TargetPosition = Obj("TargetPosition", null, -4, 0).transform;
		pc.LeftEnd = -10;
		pc.RightEnd = 10;
		pc.CanLerpLeft = pc.CanLerpRight = true;
		// ShakeCurve is already filled by Add; with keys 0, 1, 0 it gives 0.5 at t 0.25, 1 at 0.5
		// and 0 again at 1.
		pc.ShakeCurve.Keys = new float[] { 0, 1, 0 };

		// The body: legs with walk and jump frames, and the upper parts that aim and swing.
		pc.PlayerBody = Obj("PlayerBody", player.transform, 0, -0.3f).transform;
		pc.TargetJumpPosition = Obj("TargetJumpPosition", null, 0, 1.5f).transform;
		pc.PlayerLower = Obj("PlayerLower", pc.PlayerBody, 0, -0.5f);
		pc.WalkFrams = Frames(pc.PlayerLower, "Walk");
		pc.JumpFrams = Frames(pc.PlayerLower, "Jump");
		pc.WalkScale = Vector3.one;
		pc.JumpScale = new Vector3(1, 1.1f, 1);
		pc.PlayerUpper = Obj("PlayerUpper", pc.PlayerBody, 0, 0.5f);
		pc.PlayerUpper.AddComponent<Renderer>();
		pc.PAM = Add<PlayerAnimationManager>(pc.PlayerUpper);
		pc.PAM.AllUpperPart = new Transform[3];
		pc.PAM.UpTargetForIdle = new Vector3(0, 0, 5);
		pc.PlayerBodyPartsArray = new GameObject[3];
		string[] parts = { "Hand", "Gun", "Head" };
		for (int i = 0; i < 3; i++)
		{
			// Hand, Gun and Head go into both arrays at the same index, so AllUpperPart[i] is the
			// transform of PlayerBodyPartsArray[i].
			pc.PlayerBodyPartsArray[i] = Obj(parts[i], pc.PlayerUpper.transform, 0, 0);
			pc.PlayerBodyPartsArray[i].AddComponent<Renderer>();
			pc.PAM.AllUpperPart[i] = pc.PlayerBodyPartsArray[i].transform;
		}
		pc.AttackShader = new Shader { name = "Attack" };
		pc.NormalShader = new Shader { name = "Normal" };
		PlayerPowerPickUpManager shield = Add<PlayerPowerPickUpManager>(player);
		shield.ShieldShader = new Shader { name = "Shield" };
		// The shield reuses pc's NormalShader and the same body-parts array object, not a copy.
		shield.NormalShader = pc.NormalShader;
		shield.PlayerUpperBody = pc.PlayerUpper;
		shield.PlayerLowerBody = pc.PlayerLower;
		shield.UpperBodyParts = pc.PlayerBodyPartsArray;

		pc.HealthBar = Obj("HealthBar", null, -6, 4).transform;
		pc.HealthBar.localScale = new Vector3(3.88f, 0.3f, 1);
		pc.DamageFactor = 1;
		pc.SM = Sound();
		pc.CM = Add<CoinManager>(new GameObject("CoinManager"));
		pc.WC = Add<WeaponController>(player);
		pc.WC.PC = pc;
		pc.ControllerObj = Obj("Controls", null, 0, 0);
		pc.CJS = Add<CustomJoyStick>(Button("Joystick", pc.ControllerObj.transform, -6, -4, 0, 2));
		// CustomJoyStick casts its rays through Cam, here the play camera; the joystick's collider
		// comes from Button.
		pc.CJS.Cam = cam.GetComponent<Camera>();

		// Zombies, kill particles, powers over the ground, and a zombie's rocket.
		pc.ZombieParent = Obj("ZombieParent", null, 0, 0);
		Obj("Zombie1", pc.ZombieParent.transform, 0, -0.3f);
		Obj("Zombie2", pc.ZombieParent.transform, -8, -0.3f);
		pc.ZPPM = Add<ZombieParticlePoolManager>(new GameObject("ZombieParticlePool"));
		pc.ZPPM.ParticleArray = new GameObject[2];
		for (int i = 0; i < 2; i++)
		{
			GameObject p = Obj("ZombieParticle" + (i + 1), null, 0, 0);
			Add<ZombieParticle>(p).PS = p.AddComponent<ParticleSystem>();
			p.SetActive(false);
			pc.ZPPM.ParticleArray[i] = p;
		}
		pc.PowerParent = Obj("PowerParent", null, 0, 0);
		// Button's scale is replaced here by x 40 and y 1, a long ground collider.
		Button("Ground", null, 0, -2, 0, 1).transform.localScale = new Vector3(40, 1, 1);
		Power("Power", pc.PowerParent.transform, 3, 3);
		Power("Power2", pc.PowerParent.transform, 6, 3);
		Power("Power3", pc.PowerParent.transform, 6, -1);
		ZombieRocketController rocket = Add<ZombieRocketController>(Obj("Rocket", null, 10, -0.3f));
		rocket.gameObject.AddComponent<Renderer>();
		rocket.PS = rocket.gameObject.AddComponent<ParticleSystem>();
		rocket.Player = player;
		rocket.PC = pc;
		rocket.SM = pc.SM;
		Add<ZombieTypeManager>(new GameObject("ZombieTypeManager"));

		PlayerDeathAnimation pda = pc.PDA = Add<PlayerDeathAnimation>(new GameObject("PlayerDeath"));
		pda.PC = pc;
		pda.PlayerMain = player;
		pda.Kabar = Obj("Kabar", null, 0, 8);
		pda.KabarInitialPosition = Obj("KabarInitialPosition", null, 0, 8);
		pda.KabarTarget = Obj("KabarTarget", null, 0, 0);
		pda.DeathText = Obj("DeathText", null, 0, 2, 0, 0);
		pda.DeathText.AddComponent<TextMesh>().text = "R.I.P.";
		pda.DeathTextTarget = Obj("DeathTextTarget", null, 0, 0);
		pda.PlayerDeathParticles = Obj("PlayerDeathParticles", null, 0, 0);
		pda.PlayerDeathPS = pda.PlayerDeathParticles.AddComponent<ParticleSystem>();
		pda.PlayerDeathParticles.SetActive(false);
		Status("Play Area");
	}

	static void Power (string name, Transform parent, float x, float y)
	{
		PowerAISystem p = Add<PowerAISystem>(Button(name, parent, x, y, 0, 0.5f));
		p.tag = "Powers";
		// FinalTarget is a new marker at the world origin, not under the power's parent.
		p.FinalTarget = Obj(name + "Target", null, 0, 0);
	}
}
