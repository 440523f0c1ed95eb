using UnityEngine;

public class GameControllerX : MonoBehaviour {

	public GameObject SplashScreen;
	public GameObject PlayAreaScreen;
	public GameObject MainPlayer;
	public SplashScreenManager SSM;
	public GameObject PowerParent;
	public GameObject UpGradeScreen;
	public UpgradeScreenAnimation USA;
	public CoinParticleManager CPM;
	public PlayerController PC;
	public GrenadeLauncherPoolManager GLPM;
	public RocketLauncherPoolManager RLPM;

	public static bool IsSplashScreenOnce = false;
	public static bool IsAdLoadedOnce = false;

public	GameObject SplashScreenManagerGO;
	public ObjectFinder OF;
	public SoundManager SM;

	public Transform MainWeapon;
	public Transform MainWeaponParent;
	public LevelManager LM;

	// Instanciating This Class so that only One Object IS Here which call its method That's ARE NEEDED
	static public GameControllerX Instance = null;


	// Use this for initialization
	void Awake () {
		
		Instance = this;
		
	}
	// End of Awake
	void Start ()
	{
		// Static flag survives scene reloads, so this runs once per app session and only when ads
		// are not removed.
		if (IsAdLoadedOnce == false)
		{
			if (ShopingCenter.IsAdRemoved == false)
			{
				IsAdLoadedOnce = true;
			}// End of Inner IF
		}// End of IF

	}// End of Start

	public void ReloadTheGame ()
	{
		
		Debug.Log("REload Game");
		// Index 2 is the same target GoToUpgradeScreen uses; every screen change goes through
		// LoadingScene, which reads this static index.
		LoadingManager.SceneIndex = 2;
		Application.LoadLevel ("LoadingScene");
		
	}

	public void GotoSplashScreen ()
	{
		
		Debug.Log ("Splash Screen");
		LoadingManager.SceneIndex = 1;
		Application.LoadLevel ("LoadingScene");
	}

	public void StartTheGame ()
	{
		Debug.Log ("Main PLay Area");
		LoadingManager.SceneIndex = 3;
		MainWeapon.parent = MainWeaponParent;
		// The weapon is reparented first so it survives the scene change together with its parent.
		DontDestroyOnLoad (MainWeaponParent);
		Application.LoadLevel ("LoadingScene");

	}

	public void GoToUpgradeScreen ()
	{
		Debug.Log ("Upgrade Weapon");
        LoadingManager.SceneIndex = 2;
		Application.LoadLevel ("LoadingScene");
	}

	public void GoToUpgradeScreenFromPauseScreen ()
	{
		// "Home" returns to the splash screen; any other command goes to upgrades.
		if(UIController.InputCommand == "Home")
		{
			GotoSplashScreen();
		}// End of IF
		
		else
		{
			GoToUpgradeScreen();
		}
		
	}

}
