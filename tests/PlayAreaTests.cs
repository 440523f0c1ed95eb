/*
 * Exercises the play area scene "3" and the screen changes from scene "2" through SceneTest's
 * command runner. Each test loads a scene, usually through Play, which welcomes the player and
 * leaves them at x -4 with input on. It then sends messages to named objects and advances time
 * with "wait". Finally it checks positions, scales, shader names, static flags and the printed
 * log, where "Sound X" and "LoadLevel N" lines show which clips played and which levels loaded.
 */
using PRIDALIN;
using UnityEngine;
using Xunit;

public class PlayAreaTests : SceneTest
{
	/// <summary>
	/// The hand's look is read from its material's shader name; these tests expect "Normal",
	/// "Attack" or "Shield".
	/// </summary>
	static string Shader (string name) { return Get<Renderer>(name).material.shader.name; }
	/// <summary>
	/// Health is the HealthBar's x scale; full is 3.88 here and each ChangeToWhite hit takes 1, so
	/// one hit leaves 2.88.
	/// </summary>
	static float Health () { return Find("HealthBar").transform.localScale.x; }

	[Fact]
	public void GameControllerMovesBetweenScreensKeepingTheWeapon ()
	{
		Scenes.Load("2");
		// Starting the game passes through LoadingScene before level 3, so both loads appear in
		// one log.
		string log = Run("wait 0.1", "send GameController StartTheGame", "wait 0.1");
		Assert.Contains("LoadLevel LoadingScene", log);
		Assert.Contains("LoadLevel 3", log);
		Assert.NotNull(Find("Player"));
		Assert.Equal("MainWeaponParent", Find("MainWeapon").transform.parent.name);
		Assert.Contains("LoadLevel 2", Run("send GameController GoToUpgradeScreenFromPauseScreen", "wait 0.1"));
		// With InputCommand "Home", the same pause-screen call loads level 1 instead of 2.
		UIController.InputCommand = "Home";
		Assert.Contains("LoadLevel 1", Run("send GameController GoToUpgradeScreenFromPauseScreen", "wait 0.1"));
		Assert.NotNull(Find("SplashScreenManager"));
	}

	[Fact]
	public void WelcomeSlidesThePlayerInAndTurnsInputOn ()
	{
		Scenes.Load("3");
		// Both flags are preset to the opposite of what WelcomePlayer leaves, so the later asserts
		// prove it changed them.
		InputX.enabled = false;
		LevelManager.IsLevelCompleted = true;
		string log = Run("send Player WelcomePlayer", "wait 0.3");
		Assert.False(InputX.enabled);
		// At 0.3 s the player is still sliding from -12 toward -4 with input off; after 1.1 s it
		// rests at exactly -4.
		Assert.InRange(At("Player").x, -11.9f, -4.1f);
		Assert.NotEqual(0, Find("Hand").transform.localEulerAngles.z);
		// Run clears the captured output on each call, so logs are appended to keep earlier
		// sounds.
		log += Run("wait 0.8");
		Assert.True(InputX.enabled);
		Assert.False(LevelManager.IsLevelCompleted);
		Assert.Equal(-4, At("Player").x);
		Assert.Contains("Sound PlayerZombiePowerDownClip", log);
	}

	[Fact]
	public void WalkFacesTheWayItGoesWithinTheEnds ()
	{
		Play();
		// One second of D moves the player from -4 to about -2, facing right with Player scale -1
		// and Hand scale 1.
		Run("hold D 1");
		Assert.InRange(At("Player").x, -2.1f, -1.9f);
		Assert.Equal(-1, Find("Player").transform.localScale.x);
		Assert.Equal(1, Find("Hand").transform.localScale.x);
		Assert.StartsWith("Walk", Get<Renderer>("PlayerLower").material.mainTexture.name);
		Assert.True(At("MainCamera").x < 0);
		// Five seconds of A would pass -12, but the walk stops at the left end, -10.
		Run("hold A 5");
		Assert.InRange(At("Player").x, -10.1f, -10);
		Assert.Equal(1, Find("Player").transform.localScale.x);
		// Holding the mouse at this point for 0.5 s moves the player right, off the -10 end.
		Engine.Mouse(new Vector3(-5.5f, -4), true);
		Run("wait 0.5");
		Engine.Mouse(new Vector3(-5.5f, -4), false);
		Assert.True(At("Player").x > -9.1f);
	}

	[Fact]
	public void CameraStepsPastTheEndsOnlyOnIphone ()
	{
		Play();
		// At x 11 the camera stays at 0 on the default LinuxPlayer platform; only as IPhonePlayer
		// does it follow to between 3 and 7.9.
		Find("Player").transform.localPosition = new Vector3(11, 0, 0);
		Run("wait 1");
		Assert.Equal(0, At("MainCamera").x);
		Application.platform = RuntimePlatform.IPhonePlayer;
		Run("wait 1");
		Assert.InRange(At("MainCamera").x, 3, 7.9f);
	}

	[Fact]
	public void JumpFireAndMeleeKillAndEarn ()
	{
		Play();
		// The body rises during the jump and is back at its rest height -0.3 by 0.6 s.
		string log = Run("send Player Jumping", "wait 0.2");
		Assert.True(At("PlayerBody").y > 0);
		Run("wait 0.4");
		Assert.Equal(-0.3f, At("PlayerBody").y, 3);
		// The shot kills Zombie2 within 0.06 s but not Zombie1, and shows a zombie particle.
		log += Run("send Player Firing", "wait 0.06");
		Assert.NotEqual(0, Find("Gun").transform.localEulerAngles.z);
		Assert.False(Find("Zombie2").activeSelf);
		Assert.True(Find("Zombie1").activeSelf);
		Assert.True(Find("ZombieParticle1").activeSelf);
		// Moving to -1 brings Zombie1 into melee reach; two kills earn 2 coins.
		Find("Player").transform.localPosition = new Vector3(-1, 0, 0);
		log += Run("send Player MilleAtacking", "wait 0.1");
		Assert.False(Find("Zombie1").activeSelf);
		Assert.Equal(2, Get<CoinManager>("CoinManager").Coins);
		Assert.Contains("Sound JumpClip", log);
		Assert.Contains("Sound PlayerShootingClip", log);
		Assert.Contains("Sound MileeAttackClip", log);
	}

	[Fact]
	public void HitShrinksHealthFlashesAndShakes ()
	{
		Play();
		// Within 0.06 s the hand shows the "Attack" shader and the camera is tilted; after 0.3 s
		// more both are reset.
		string log = Run("send Player ChangeToWhite", "send Player ShakeCamera", "wait 0.06");
		Assert.Equal("Attack", Shader("Hand"));
		Assert.NotEqual(0, Find("MainCamera").transform.localEulerAngles.x);
		Run("wait 0.3");
		Assert.Equal(2.88f, Health(), 3);
		Assert.Equal("Normal", Shader("Hand"));
		Assert.Equal(0, Find("MainCamera").transform.localEulerAngles.x);
		Assert.Contains("Sound PlayerHurtClip", log);
	}

	[Fact]
	public void HealingIsCappedAtFullHealth ()
	{
		Play();
		// Two hits take health from 3.88 to 1.88; each heal then adds 1, never past 3.88.
		Run("send Player ChangeToWhite", "wait 0.3", "send Player ChangeToWhite", "wait 0.3");
		Assert.Equal(1.88f, Health(), 3);
		Run("send Player IncreaseHealthByKillingZombie", "wait 0.3");
		Assert.Equal(2.88f, Health(), 3);
		Run("send Player ChangeToWhite", "wait 0.3", "send Player IncreaseHealth", "wait 0.3");
		Assert.Equal(3.88f, Health(), 3);
		Run("send Player ChangeToWhite", "wait 0.3", "send Player IncreaseHealthByKillingZombie", "wait 0.3");
		Assert.Equal(3.88f, Health(), 3);
		// ResetHealth restores full health whatever the bar's current scale.
		Find("HealthBar").transform.localScale = Vector3.one;
		Run("send Player ResetHealth");
		Assert.Equal(3.88f, Health(), 3);
	}

	[Fact]
	public void DeathDropsTheGraveSavesCoinsAndReloads ()
	{
		// Death adds the 3 coins to the stored 10, giving 13.
		PlayerPrefs.SetInt("TotalEarnedPoints", 10);
		Play();
		Get<CoinManager>("CoinManager").Coins = 3;
		// At 0.3 health, one hit of 1 is fatal.
		Find("HealthBar").transform.localScale = new Vector3(1, 0.3f, 1);
		string log = Run("send Player ChangeToWhite", "wait 2.1");
		Assert.Equal(new Vector3(-4, 0, 0), At("Kabar"));
		Assert.Equal(1, Find("DeathText").transform.localScale.x);
		Assert.True(Get<ParticleSystem>("PlayerDeathParticles").isPlaying);
		Assert.Equal(13, PlayerPrefs.GetInt("TotalEarnedPoints"));
		Assert.False(InputX.enabled);
		Assert.False(Find("Player").activeSelf || Find("Controls").activeSelf);
		Assert.Contains("Sound PlayerDeathClip", log);
		Assert.Contains("Sound RIPClip", log);
		// ResetKabarObjs lifts the grave to y 8 and hides the text; level 2 loads within 3 s more.
		Run("send Player ResetKabarObjs");
		Assert.Equal(8, At("Kabar").y);
		Assert.Equal(0, Find("DeathText").transform.localScale.x);
		Assert.Contains("LoadLevel 2", Run("wait 3"));
	}

	[Fact]
	public void LevelCompleteHidesThePlayerAtTheStart ()
	{
		Play();
		Run("send Player ResetPlayerOnLevelComplete");
		Assert.False(Find("Player").activeSelf);
		// The player is parked at -12, where the welcome slide starts.
		Assert.Equal(-12, At("Player").x);
	}

	// Each pickup once queued its own end, so an earlier one ended a later shield early.
	[Fact]
	public void ShieldLastsFiveSecondsFromTheLastPickup ()
	{
		Play();
		Run("send Player ConvertToShield", "wait 3");
		Assert.Equal("Shield", Shader("Hand"));
		Run("send Player ConvertToShield", "wait 4");
		Assert.True(PlayerPowerPickUpManager.IsShielded);
		Run("wait 1.1");
		Assert.False(PlayerPowerPickUpManager.IsShielded);
		Assert.Equal("Normal", Shader("Hand"));
	}

	[Fact]
	public void PowerDropsToTheGroundUnlessAnotherIsBelow ()
	{
		Play();
		// Power falls to -1; Power2 stops at 3, resting on Power3, until Power3 is gone, when it
		// too falls to -1.
		Run("send Power StartPowerAISystem", "send Power2 StartPowerAISystem", "wait 0.3");
		Assert.Equal(-1, At("Power").y);
		Assert.Equal(3, At("Power2").y);
		Find("Ground").SetActive(false);
		Find("Power3").SetActive(false);
		Run("wait 0.3");
		Assert.Equal(-1, At("Power2").y);
	}

	[Fact]
	public void RocketHitsTheLowPlayerAndHides ()
	{
		Play();
		// The three numbers are the rocket's start position; its hit takes 1.5, 3.88 to 2.38, and
		// leaves DamageFactor back at 1.
		string log = Run("send Rocket ActivateRocket -12 -0.3 0", "wait 1.6");
		Assert.Equal(2.38f, Health(), 3);
		Assert.Equal(1, Get<PlayerController>("Player").DamageFactor);
		Assert.Contains("Sound PowerExplosionClip", log);
		Assert.False(Get<Renderer>("Rocket").enabled);
		// The renderer hides at the explosion, the object deactivates 2.2 s later, and
		// reactivating shows it again.
		Run("wait 2.2");
		Assert.False(Find("Rocket").activeSelf);
		Find("Rocket").SetActive(true);
		Run("send Rocket ActivateRocket -12 -0.3 0");
		Assert.True(Get<Renderer>("Rocket").enabled);
	}

	// A shielded hit once left DamageFactor raised by 0.5.
	[Fact]
	public void RocketUnderAShieldDoesNoDamage ()
	{
		Play();
		Run("send Player ConvertToShield", "send Rocket ActivateRocket -12 -0.3 0", "wait 1.6");
		Assert.Equal(3.88f, Health(), 3);
		Assert.Equal(1, Get<PlayerController>("Player").DamageFactor);
	}

	[Fact]
	public void ParticlePoolReusesFreedEntriesAndSkipsWhenBusy ()
	{
		Play();
		// The second request lands on ZombieParticle2 at x 2.
		Run("send ZombieParticlePool ActivateParticleFromPool 1 1 0", "send ZombieParticlePool ActivateParticleFromPool 2 2 0", "send ZombieParticlePool ActivateParticleFromPool 3 3 0");
		Assert.Equal(2, At("ZombieParticle2").x);
		// After 1.1 s entries are freed, so the fourth request reuses ZombieParticle1 and
		// ZombieParticle2 stays off.
		Run("wait 1.1", "send ZombieParticlePool ActivateParticleFromPool 4 4 0");
		Assert.Equal(4, At("ZombieParticle1").x);
		Assert.False(Find("ZombieParticle2").activeSelf);
		Run("send ZombieTypeManager SetKillLimit 7");
		Assert.Equal(7, Get<ZombieTypeManager>("ZombieTypeManager").TotalZombieOfSameType);
	}
}
