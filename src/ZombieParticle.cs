using UnityEngine;

/// <summary>
/// Sits on a pooled kill effect itself: ZombieParticlePoolManager places it, shows it and
/// broadcasts ShowZombieParticle.
/// </summary>
public class ZombieParticle : MonoBehaviour {
	public ParticleSystem PS;

	void ShowZombieParticle () {
		PS.Play ();
		Invoke ("Free", PS.duration);
	}
	// Hidden, the object is free for the pool again.
	void Free () {
		PS.Stop ();
		gameObject.SetActive (false);
	}
}
