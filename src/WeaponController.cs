using UnityEngine;

/// <summary>
/// Gun and melee kills among the active children of PC.ZombieParent.
/// </summary>
public class WeaponController : MonoBehaviour {
	public PlayerController PC;
	public float MilleeReach = 1.5f;

	// The player faces right when its x scale is -1, left when 1.
	public void ShootTheZombie () {
		PC.PAM.PlayAttackAnimationByDoAnimate ();
		KillNearest (-PC.Player.transform.localScale.x, float.MaxValue);
	}
	public void MillyAttackOnZombie () {
		KillNearest (0, MilleeReach);
	}
	// Kills the nearest zombie within Reach on x; Dir 1 looks right only, -1 left only, 0 both ways.
	void KillNearest (float Dir, float Reach) {
		Transform Zombie = null;
		float PlayerX = PC.Player.transform.position.x;
		for (int i = 0; i < PC.ZombieParent.transform.childCount; i++) {
			Transform Z = PC.ZombieParent.transform.GetChild (i);
			float D = Z.position.x - PlayerX;
			if (Z.gameObject.activeSelf && D * Dir >= 0 && Mathf.Abs (D) <= Reach) {
				Zombie = Z;
				Reach = Mathf.Abs (D);
			}
		}
		if (!Zombie)
			return;
		Zombie.gameObject.SetActive (false);
		PC.ZPPM.ActivateParticleFromPool (Zombie.localPosition);
		PC.CM.Coins++;
		PC.IncreaseHealthByKillingZombie ();
	}
}
