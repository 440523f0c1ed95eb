/*
 * Plays each named sound once through this manager's AudioSource, each method passing its own clip
 * to Play; PlayOneShot lets clips overlap on the one source. The static IsSoundOn is shared by
 * every SoundManager, so OffTheSound silences all of them for later calls but stops only this
 * manager's Source.
 */
using UnityEngine;

/// <summary>
/// One clip a sound, played on Source only while IsSoundOn.
/// </summary>
public class SoundManager : MonoBehaviour {
	public static bool IsSoundOn = true;
	public AudioSource Source;
	public AudioClip MenuSlidingClip, PlayerShootingClip, JumpClip, MileeAttackClip, PlayerZombiePowerDownClip;
	public AudioClip PlayerDeathClip, RIPClip, PlayerHurtClip, PowerExplosionClip;

	public void PlayMenuSlidingSound () { Play (MenuSlidingClip); }
	public void PlayPlayerShootingSound () { Play (PlayerShootingClip); }
	public void PlayJumpSound () { Play (JumpClip); }
	public void PlayMileeAttackSound () { Play (MileeAttackClip); }
	public void PlayPlayerZombiePowerDownSound () { Play (PlayerZombiePowerDownClip); }
	public void PlayPlayerDeathSound () { Play (PlayerDeathClip); }
	public void PlayRIPSound () { Play (RIPClip); }
	public void PlayPlayerHurtSound () { Play (PlayerHurtClip); }
	public void PlayPowerExplosionSound () { Play (PowerExplosionClip); }

	void Play (AudioClip clip) {
		if (IsSoundOn)
			Source.PlayOneShot (clip);
	}
	/// <summary>
	/// Nothing is replayed; only later Play calls are heard.
	/// </summary>
	public void OnTheSound () {
		IsSoundOn = true;
	}
	public void OffTheSound () {
		IsSoundOn = false;
		Source.Stop ();
	}
}
