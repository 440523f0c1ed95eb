/*
 * Reads keyboard keys through InputX, or the CustomJoyStick direction, once per frame. It moves
 * Player between LeftEnd and RightEnd, flips both body halves, runs the walk frames and makes
 * RelativeCamera follow. Firing, Jumping and MilleAtacking each set a flag that holds off the walk
 * frames, and Invoke clears the flag and runs the later phases. Health is the x scale of
 * HealthBar, with 3.88 as full. Each hurt shrinks it by DamageFactor until a hit it can no longer
 * absorb calls PlayerDeath. PlayerDeath disables input and reloads the game after 5 seconds.
 */
using UnityEngine;
using PRIDALIN;

public class PlayerController : MonoBehaviour {

	
	// Following variables handles player movements like walk, jump, idle, attack
	public GameObject Player;
	public Transform PlayerBody;
	public Transform TargetJumpPosition; // the target position (offset) used when the player jumps
	public FramesAnimation JumpFrams; // reference of animation used for jump
	public FramesAnimation WalkFrams; // reference of animation used for walking 
	public Transform TargetPosition; // its the target position where player moves after game play is start
	public Transform PlayerInitialPosition; // initial position of the player
	public GameObject MainPlayer; // player gameobject
	public Vector3 JumpScale;
	public Vector3 WalkScale;
	public GameObject PlayerUpper; // player upper body (shoot and melee attack)
	public GameObject PlayerLower; // player lower body (walking and jumping)
	public GameObject RelativeCamera;
	public float LeftEnd;
	public float RightEnd;
	public Vector3 LastPosition;
	/// <summary>
	/// Only x is used, and it holds the per-frame displacement rather than a position.
	/// </summary>
	public Vector3 CurrentPosition;
	/// <summary>
	/// Absolute speed in units per second; Jumping and ResetPosition compare it exactly to 0.
	/// </summary>
	public float Velocity;
	public bool IsIdle;
	public bool IsWalk;
	public bool isJump;
	public bool IsShoot;
	public bool IsMileeAttack;
	public float Speed = 2;
	public PRIDALINAnimationCurve JumpCurve;
	public PRIDALINAnimationCurve InCurve; // its the curve used when player is moving into game area after "Play" is pressed
	public WeaponController WC; // Reference of WeaponControllerScript
	public CustomJoyStick CJS; 
	public string CurrntDirection;
	/// <summary>
	/// These flags gate the iPhone camera nudge; each stays false until its reset runs 0.21 s
	/// later.
	/// </summary>
	public bool CanLerpLeft;
	public bool CanLerpRight;
	public PRIDALINAnimationCurve JumpDownCurve;

	// upper body animation manager
	public PlayerAnimationManager PAM;


	// power maanger
	public static bool IsAutoRedirect = false;

	// zombie manager
	public GameObject ZombieParent;
	
	// power manager
	public GameObject PowerParent; 

	// coin manager
	public CoinManager CM;
	
	// sound manager
	public SoundManager SM; 

	// join stick and all
	public GameObject ControllerObj;

	// kabar title
	public PlayerDeathAnimation PDA;

	// Gamecontroller
	public GameControllerX GC;

	// Particle pool manager
	public ZombieParticlePoolManager ZPPM;

	// Player health
	public Transform CamToShake;
	public PRIDALINAnimationCurve ShakeCurve;
	public bool IsCamShaking;
	public Vector3 CurrentHealth;
	public Vector3 TargetHealth;
	public Transform HealthBar;
	/// <summary>
	/// Amount taken off HealthBar's x scale per hurt.
	/// </summary>
	public float DamageFactor;
	public PRIDALINAnimationCurve HealthCurve;
	
	// hurt flashing color
	public Shader AttackShader;
	public Shader NormalShader;
	public bool IsPlayerAlive;
	public GameObject[] PlayerBodyPartsArray;	

	// cam position
	public Vector3 CamDefaultPosition;

	// obsolete
	void Awake () 
	{


	}

	/// <summary>
	/// The static flag would otherwise keep its value from an earlier scene.
	/// </summary>
	void Start()
	{

		// power (shield) related
		IsAutoRedirect = false;
	}
	
	public void InitialAnimation()
	{
		// Seeds LastPosition so the first Update measures real movement instead of a jump from a
		// stale position.
		LastPosition = Player.transform.localPosition;
		WalkFrams.StopAnimation();
		WalkFrams.RevertToInitialState();

	}

	void ResetRightLerp()
	{
		CanLerpRight = true;
	}
	
	void ResetLeftLerp()
	{
		CanLerpLeft = true;
	}
	void Update () 
	{
		
		// On iPhone, once the player passes an end, the camera moves 20% of the way toward x = ±8
		// at most once per 0.21 s. Starting from 0, it goes to 1.6, then to 2.88. Because the
		// check is an exact != 8, the nudges continue until it lands on 8.
		if(LODManager.IsIphone)
		{
			if(Player.transform.localPosition.x > RightEnd)
			{
				if(RelativeCamera.transform.localPosition.x != 8 && CanLerpRight)
				{
					CanLerpRight = false;

					Vector3 TempVec3 = RelativeCamera.transform.localPosition;
					TempVec3.x = 8;
					RelativeCamera.transform.localPosition = Vector3.Lerp(RelativeCamera.transform.localPosition, TempVec3, 0.2f);

					Invoke("ResetRightLerp", 0.21f);

				}
			}
			if(Player.transform.localPosition.x < LeftEnd)
			{
				if(RelativeCamera.transform.localPosition.x != -8 && CanLerpLeft)
				{
					CanLerpLeft = false;

					Vector3 TempVec3 = RelativeCamera.transform.localPosition;
					TempVec3.x = -8;
					RelativeCamera.transform.localPosition = Vector3.Lerp(RelativeCamera.transform.localPosition, TempVec3, 0.2f);

					Invoke("ResetLeftLerp", 0.21f);
				}

			}
		}

		if(UIController.IsGamePaused == false)
		{

	        // Example: a move of 0.04 in a 0.02 s frame gives a Velocity of 2, matching the
	        // default Speed.
	        CurrentPosition.x = Player.transform.localPosition.x - LastPosition.x;
	        LastPosition = Player.transform.localPosition;
	        Velocity = Mathf.Abs(CurrentPosition.x / Time.deltaTime);
	        // IsIdle is cleared only by measured movement; the left branch below sets it when the
	        // player is stopped at LeftEnd.
	        if (Velocity > 0f && IsIdle)
	        {
	            IsIdle = false;
	        }

			// Left is tested first, so when both directions are held, left wins.
			if (InputX.GetKey(KeyCode.A) || CJS.MoveDirection == "Left")
			{

				if(CurrntDirection != "LeftDir")
				{
					CurrntDirection = "LeftDir";
				}

				if (!isJump && !IsShoot && !IsMileeAttack && !IsIdle)
				{
					WalkAnimation();
				}
				// for lower part
				if (Player.transform.localScale.x != 1f)
				{
					Vector3 temp = Player.transform.localScale;
					temp.x = 1f;
					Player.transform.localScale = temp;

					// for upper
					PAM.FacingDirection(temp.x);
				}

				if(Player.transform.localPosition.x > LeftEnd)
				{
					// Translate runs before the next bound check, so the player can pass LeftEnd
					// by up to one frame's step.
					Player.transform.Translate(Vector3.left * Time.deltaTime * Speed);

					// The camera follows only while the player is between -8.5 and 7, closing 10%
					// of the gap each frame.
					if(Player.transform.localPosition.x > -8.5f)
					{
						if(Player.transform.localPosition.x < 7)
						{
							Vector3 temp2 = RelativeCamera.transform.localPosition;
							temp2.x = Player.transform.localPosition.x;
							RelativeCamera.transform.localPosition = Vector3.Lerp(RelativeCamera.transform.localPosition, temp2, 0.1f);
						}
					}
				}
				else
				{
					// At the left end, the IsIdle guard makes the walk stop and the idle start
					// once, not on every frame.
					if(IsIdle == false)
					{
						WalkFrams.StopAnimation();
						WalkFrams.RevertToInitialState();

						PAM.PlayIdleAnimationByDoAnimate();

						IsIdle = true;
					}
				}
			}
			else if (InputX.GetKey(KeyCode.D) || CJS.MoveDirection == "Right")
			{
				if(CurrntDirection != "RightDir")
				{
					CurrntDirection = "RightDir";
				}

				if (!isJump && !IsShoot && !IsMileeAttack)
				{
					WalkAnimation();
				}
				// for lower part
				if (Player.transform.localScale.x != -1f)
				{
					Vector3 temp = Player.transform.localScale;
					temp.x = -1f;
					Player.transform.localScale = temp;

					// for upper
					PAM.FacingDirection(temp.x);
	        	}

				// allow player to walk right
				if(Player.transform.localPosition.x < RightEnd)
				{
					Player.transform.Translate(Vector3.right * Time.deltaTime * Speed);

					// Mirrors the left case: here the camera follows between -6.5 and 8.5.
					if(Player.transform.localPosition.x < 8.5f)
					{
						if(Player.transform.localPosition.x > -6.5f)
						{
							Vector3 temp2 = RelativeCamera.transform.localPosition;
							temp2.x = Player.transform.localPosition.x;
							RelativeCamera.transform.localPosition = Vector3.Lerp(RelativeCamera.transform.localPosition, temp2, 0.1f);
						}
					}
				}
				else
				{
					// At the right end, the walk frames are stopped again on every frame while the
					// key stays held.
					WalkFrams.StopAnimation();
					WalkFrams.RevertToInitialState();
				}


			}

			// Keyboard only; joystick input does not pass through these key-down and key-up
			// checks.
			if (InputX.GetKeyDown(KeyCode.A) || InputX.GetKeyDown(KeyCode.D))
			{
				WalkAnimation();
			}

			if (InputX.GetKeyUp(KeyCode.A) || InputX.GetKeyUp(KeyCode.D))
			{
				// On release, the upper body turns idle at once, and the leg frames stop 0.25 s
				// later.
				Invoke("PlayIdleAnimation", 0.25f);

				PAM.PlayIdleAnimationByDoAnimate();
			}
		}
	}
	
	
	public void PlayIdleAnimation()
	{
		WalkFrams.StopAnimation();
		WalkFrams.RevertToInitialState();
		
	}
	
	public void Firing()
	{
		SM.PlayPlayerShootingSound();

		IsShoot = true;
		WC.ShootTheZombie();

		// IsShoot stays true for 0.2 s, keeping the walk frames from restarting.
		Invoke("StopAttackAnimation", 0.2f);
	}
	
	/// <summary>
	/// The jump has three steps. The body rises to TargetJumpPosition over 0.25 s, and
	/// DownAnimation then tweens y to -0.3 over another 0.25 s. At 0.5 s, ResetPosition snaps y to
	/// -0.3, restores WalkScale and picks frames from Velocity.
	/// </summary>
	public void Jumping()
	{
		PlayerLower.transform.localScale = JumpScale;
		SM.PlayJumpSound();

		isJump = true;
		if(Velocity == 0)
		{
			JumpFrams.StartAnimation();
		}
		else
		{
			WalkFrams.StopAnimation();
			WalkFrams.RevertToInitialState();
			JumpFrams.StartAnimation();
		}
		Animation2D.DoAnimate(PlayerBody, TargetJumpPosition.localPosition, Animation2D.AnimationMode.LocalPosition, false, 0f, JumpCurve, 0.25f, new Vector3(1f,1f,1f));

		Invoke("DownAnimation", 0.25f);
		
		Invoke("ResetPosition", 0.5f);
	}

	public void MilleAtacking()
	{
		WC.MillyAttackOnZombie();

		IsMileeAttack = true;
		SM.PlayMileeAttackSound();

		PAM.PlayMilleAttackByDoAnimate();

		// The melee flag lasts 0.3 s.
		Invoke("StopMilleAtacking", 0.3f);
	}
	
	void StopMilleAtacking()
	{
		IsMileeAttack = false;
	}

	void StopIdleAnimation()
	{
	}
	
	void DownAnimation()
	{
		Vector3 TempVector = PlayerBody.localPosition;
		TempVector.y = -0.3f;
		Animation2D.DoAnimate(PlayerBody, TempVector, Animation2D.AnimationMode.LocalPosition, false, 0f, JumpDownCurve, 0.25f, new Vector3(0f,1f,0f));
	}

	void StopAttackAnimation()
	{


		IsShoot = false;

	}

	public void WelcomePlayer()
	{
		IsPlayerAlive = true;

		// MainPlayer slides to TargetPosition in 0.5 s. Input and powers are enabled as it
		// arrives, and zombies are welcomed 0.5 s after that.
		Animation2D.DoAnimate(MainPlayer.transform, TargetPosition.localPosition, Animation2D.AnimationMode.LocalPosition, false, 0f, InCurve, 0.5f, new Vector3(1f,1f,1f));
		Invoke("EnableInput", 0.5f);
		Invoke("WelcomeZombies", 1f);
		Invoke("WelcomePowers", 0.5f);
		WalkFrams.RevertToInitialState();
		WalkFrams.StopAnimation();
		PAM.PlayIdleAnimationByDoAnimate();
	}

	void EnableInput()
	{
		SM.PlayPlayerZombiePowerDownSound();
		InputX.enabled = true;
	}
	
	
	public void WelcomePowers()
	{
		// DontRequireReceiver lets children without a WelcomePower method be skipped without an
		// error.
		PowerParent.BroadcastMessage("WelcomePower", SendMessageOptions.DontRequireReceiver);
	}
	public void WelcomeZombies()
	{
		// The static level flag is cleared before the zombies are woken.
		LevelManager.IsLevelCompleted = false;
		ZombieParent.BroadcastMessage("WelcomeZombie", SendMessageOptions.DontRequireReceiver);
	}

	public void ResetHealth()
	{
		CurrentHealth = HealthBar.localScale;
		// 3.88 is the full-health width used throughout; it is applied here without a tween.
		CurrentHealth.x = 3.88f;

		HealthBar.localScale = CurrentHealth;
	}
	void RealodTheGame()
	{
		GC.ReloadTheGame();
	}

	void GotoWeaponsSelectionScene()
	{
		GC.ReloadTheGame();
	}
		
	void ReloadTheGameAutomatically()
	{
		// Sets both static values before loading, so LoadingScene can read them.
		IsAutoRedirect = true;

		LoadingManager.SceneIndex = 1;
		Application.LoadLevel("LoadingScene");

	}


	void ResetKabarObjs()
	{
		PDA.ResetPlayerDeathObjects();
		ResetCamPosition();
	}

	/// <summary>
	/// IsPlayerAlive is set false early, so further hurts while health is low cannot call
	/// PlayerDeath again. Input is turned off at once, the player object is hidden 0.1 s later, the
	/// sound plays at 0.2 s and the reload runs at 5 s.
	/// </summary>
	void PlayerDeath()
	{
		SM.PlayPlayerDeathSound();

		// The particle spawns at this component's own local position, not MainPlayer's.
		ZPPM.ActivateParticleFromPool(transform.localPosition);

		IsPlayerAlive = false;
		PDA.KabarDownAnimation();

		// reset player to initial position, so that just after the game restarted, player is not in mid of something
		MainPlayer.transform.localPosition = PlayerInitialPosition.localPosition;

		// save the coins and level scores before erasing the data
		CM.SaveCoinAfterGameOverOrLevelCompleted();
		
		Invoke("DisablePlayerAndUI", .1f);

		//disable the input
		InputX.enabled = false;


		// Restart the game
		Invoke("RealodTheGame", 5.0f);

		Invoke("PlayRIPSound", 0.2f);
	}
	void PlayRIPSound()
	{
		SM.PlayRIPSound();
	}

	void DisablePlayerAndUI()
	{
		MainPlayer.SetActive(false);
		ControllerObj.SetActive(false);
	}

	/// <summary>
	/// Unlike death, this hides the player immediately and leaves input, UI and reloading alone.
	/// </summary>
	public void ResetPlayerOnLevelComplete()
	{
		IsPlayerAlive = false;
		MainPlayer.transform.localPosition = PlayerInitialPosition.localPosition;
		MainPlayer.SetActive(false);

	}
	
	public void WalkAnimation()
	{
		WalkFrams.StartAnimation();
	}

	
	void ResetPosition()
	{
		PlayerLower.transform.localScale = WalkScale;


			Vector3 TempVector = PlayerBody.localPosition;
			TempVector.y = -0.3f;
			// after animation is complete set player body position to its initial position
			PlayerBody.localPosition = TempVector;

		// A still player ends on the first walk frame; a moving one resumes walking.
		if(Velocity == 0)
		{
			JumpFrams.StopAnimation();
			JumpFrams.RevertToInitialState();
		
			WalkFrams.RevertToInitialState();
		}
		else
		{
			JumpFrams.StopAnimation();
			JumpFrams.RevertToInitialState();

			WalkFrams.StartAnimation();
		}
		
		isJump = false;
	}

	public void ShakeCamera()
	{
		// The guard stops a second shake from starting until ResetCamera runs 0.11 s later.
		if(IsCamShaking == false)
		{
			IsCamShaking = true;
			Animation2D.DoAnimate(CamToShake, new Vector3(1,1,0), Animation2D.AnimationMode.LocalEulerAngles, false, 0f, ShakeCurve, .1f, new Vector3(1f,1f,1f));
			Invoke("ResetCamera", .11f);
		}
	}

	void ResetCamera()
	{
		// Zeroes RelativeCamera's rotation and clears the guard.
		RelativeCamera.transform.localEulerAngles = Vector3.zero;

		IsCamShaking = false;
	}

	public void ChangeToWhite()
	{
		// Example with DamageFactor 1: the bar goes 3.88, 2.88, 1.88, 0.88, and the next hit fails
		// the strict test and calls PlayerDeath. An exact match with DamageFactor also counts as
		// fatal.
		if(HealthBar.localScale.x > DamageFactor)
		{
			CurrentHealth = HealthBar.localScale;

			TargetHealth = CurrentHealth;
			TargetHealth.x -= DamageFactor;

			Animation2D.DoAnimate(HealthBar, TargetHealth, Animation2D.AnimationMode.LocalScale, false, 0f, HealthCurve, .2f, new Vector3(1f,1f,1f));
		}
		else
		{
			if(IsPlayerAlive)
			{
				PlayerDeath();
			}
		}

		for(int i = 0; i < PlayerBodyPartsArray.Length; i++)
		{
			// Renderer.material gives each renderer its own material instance, so only this
			// player's parts flash.
			PlayerBodyPartsArray[i].GetComponent<Renderer>().material.shader = AttackShader;
		}

		PlayerLower.GetComponent<Renderer>().material.shader = AttackShader;


		SM.PlayPlayerHurtSound();

		// The hurt flash lasts 0.2 s.
		Invoke("ResetToOriginal", 0.2f);
	}

	void ResetToOriginal()
	{
		for(int i = 0; i < PlayerBodyPartsArray.Length; i++)
		{
			PlayerBodyPartsArray[i].GetComponent<Renderer>().material.shader = NormalShader;
		}

		PlayerUpper.GetComponent<Renderer>().material.shader = NormalShader;
		PlayerLower.GetComponent<Renderer>().material.shader = NormalShader;

	}

		public void IncreaseHealth()
		{
			CurrentHealth = HealthBar.localScale;

			TargetHealth = CurrentHealth;
			TargetHealth.x = 3.88f;

			Animation2D.DoAnimate(HealthBar, TargetHealth, Animation2D.AnimationMode.LocalScale, false, 0f, HealthCurve, .2f, new Vector3(1f,1f,1f));
		}

	public void IncreaseHealthByKillingZombie()
	{
		CurrentHealth = HealthBar.localScale;

		TargetHealth = CurrentHealth;
		// Each kill adds 1, clamped at full: 3.2 becomes 4.2, then 3.88.
		TargetHealth.x += 1f;

		if(TargetHealth.x > 3.88f)
		{
			TargetHealth.x = 3.88f;
		}

		Animation2D.DoAnimate(HealthBar, TargetHealth, Animation2D.AnimationMode.LocalScale, false, 0f, HealthCurve, .2f, new Vector3(1f,1f,1f));
	}


	public void ResetCamPosition()
	{
		RelativeCamera.transform.localPosition = CamDefaultPosition;
	}
}
