/*
 * Drives procedural upper-body animations (a recoil for shooting, a slow idle sway and a swinging
 * melee strike) by queueing tweens on the transforms in AllUpperPart through
 * Animation2D.DoAnimate. Each Play method first calls StopAllAnimation so tweens left over from an
 * earlier pose do not fight the new ones. It then uses Invoke to schedule a second phase that
 * returns the parts to DefaultAngle or zero. Dir2 holds the facing last passed to FacingDirection
 * and picks the sign of every rotation and offset.
 */
using UnityEngine;
using PRIDALIN;

public class PlayerAnimationManager : MonoBehaviour {

	/// <summary>
	/// The attack animation needs at least two entries: index 0 is rotated, and index 1 is both
	/// rotated and moved as the gun. The idle animation needs at least three.
	/// </summary>
	public Transform[] AllUpperPart;
	public Vector3 UpTarget;
	public Vector3 gunBackPosition;
	public Vector3 gunDefaultPosition;
	public Vector3 DefaultAngle;
	public Vector3 TempScale;
	public PRIDALINAnimationCurve AttackCurve;
	/// <summary>
	/// Facing, set to 1 or -1 by FacingDirection; it is compared exactly to 1, so any other value
	/// takes the second facing's branches.
	/// </summary>
	public float Dir2 = 1;

	public float IdleAnimationLength = 3f;
	public Vector3 UpTargetForIdle;
	
	public float MilleAttackAnimationLength = 1f;
	public Vector3 UpTargetForMilleAttack;
	public Vector3 DownTargetForMilleAttack;

	void Start () {

		DefaultAngle = Vector3.zero;
		
		TempScale = transform.localScale;
		// The root takes Dir2 as its x scale, and the parts below take its negation; the parts
		// also copy the root's y and z scale from TempScale.
		TempScale.x = Dir2;
		transform.localScale = TempScale;

		// Initially, upperpart will be in right facing, so locally we need to flip it
		for(int i = 0; i < AllUpperPart.Length; i++)
		{
			TempScale.x = -Dir2;

			AllUpperPart[i].localScale = TempScale;
		}
	}
	
	void Update () {
		

	}

	public void PlayAttackAnimationByDoAnimate()
	{
		StopAllAnimation();

		// A z of 355 is -5 degrees, the mirror of the 5 used for the other facing; the gun offset
		// flips sign the same way.
		if(Dir2 == 1)
		{
			// rotate towards upward by Z-axes
			UpTarget.z = 355;
			// move gun backword
			gunBackPosition.x = 0.1f;
		}
		else
		{
			// rotate towards upward by Z-axes
			UpTarget.z = 5;
			// move gun backword
			gunBackPosition.x = -0.1f;
		}

		// rotate and move gun backwards
		Animation2D.DoAnimate(AllUpperPart[0], UpTarget, Animation2D.AnimationMode.LocalEulerAngles,false, 0f, AttackCurve, 0.1f, new Vector3(1f,1f,1f));
		Animation2D.DoAnimate(AllUpperPart[1], UpTarget, Animation2D.AnimationMode.LocalEulerAngles, false, 0f, AttackCurve, 0.1f, new Vector3(1f,1f,1f));
		// A rotation tween and a position tween on the same transform run side by side, giving the
		// gun a tilt and a kick back at once.
		Animation2D.DoAnimate(AllUpperPart[1], gunBackPosition, Animation2D.AnimationMode.LocalPosition, false, 0f, AttackCurve, 0.1f, new Vector3(1f,1f,1f));

		// 0.11 s is just past the 0.1 s up tweens, so the return phase starts after they end
		// instead of overlapping them.
		Invoke("AttackDownAnimationByDoAnimate", 0.11f);
	}

	/// <summary>
	/// No StopAllAnimation here; the return depends on the up tweens having finished within the
	/// 0.11 s delay.
	/// </summary>
	public void AttackDownAnimationByDoAnimate()
	{
		// rotate to default angle
		Animation2D.DoAnimate(AllUpperPart[0], DefaultAngle, Animation2D.AnimationMode.LocalEulerAngles, false, 0f, AttackCurve, 0.1f, new Vector3(1f,1f,1f));
		Animation2D.DoAnimate(AllUpperPart[1], DefaultAngle, Animation2D.AnimationMode.LocalEulerAngles, false, 0f, AttackCurve, 0.1f, new Vector3(1f,1f,1f));
		Animation2D.DoAnimate(AllUpperPart[1], gunDefaultPosition, Animation2D.AnimationMode.LocalPosition, false, 0f, AttackCurve, 0.1f, new Vector3(1f,1f,1f));
	}

	public void FacingDirection(float Dir)
	{
		Dir2 = Dir;

		// A local that shadows the field of the same name; only the transforms are changed.
		Vector3 TempScale = transform.localScale;
		TempScale.x = Dir;
		transform.localScale = TempScale;
		for(int i = 0; i < AllUpperPart.Length; i++)
		{
			TempScale.x = -Dir;

			AllUpperPart[i].localScale = TempScale;
		}

	}

	/// <summary>
	/// With the default IdleAnimationLength of 3, the parts rise for 1.5 s, the return is scheduled
	/// at 1.6 s, and it then takes 1.5 s.
	/// </summary>
	public void PlayIdleAnimationByDoAnimate()
	{
		StopAllAnimation();

		for(int i = 0; i < 3; i++) // apply animation on Body
		{
			Animation2D.DoAnimate(AllUpperPart[i], UpTargetForIdle, Animation2D.AnimationMode.LocalEulerAngles, true, 0f, AttackCurve, IdleAnimationLength/2, new Vector3(1f,1f,1f));
		}

		Invoke("IdleDownAnimationByDoAnimate", (IdleAnimationLength/2) + 0.1f);

	}

	void IdleDownAnimationByDoAnimate()
	{
		for(int i = 0; i < 3; i++) // apply animation on Body
		{
			Animation2D.DoAnimate(AllUpperPart[i], DefaultAngle, Animation2D.AnimationMode.LocalEulerAngles, false, 0f, AttackCurve, IdleAnimationLength/2, new Vector3(1f,1f,1f));
		}
	}

	/// <summary>
	/// Stops every entry in AllUpperPart, not only the two or three that a given animation touches.
	/// </summary>
	public void StopAllAnimation()
	{
		for(int i = 0; i < AllUpperPart.Length; i++)
		{
			Animation2D.StopAndRemoveAllAnimations(AllUpperPart[i]);
		}
	}

	public void PlayMilleAttackByDoAnimate()
	{
		StopAllAnimation();

		// For Dir2 = 1 the hands are snapped to -90 degrees and swung to 90, a 180-degree arc; the
		// other facing mirrors this.
		if(Dir2 == 1)
		{
			UpTargetForMilleAttack.z = -90;
			DownTargetForMilleAttack.z = 90;
		}
		else
		{
			UpTargetForMilleAttack.z = 90;
			DownTargetForMilleAttack.z = -90;
		}


		for(int i = 0; i < 2; i++) // apply animation on hand, because rotated it from scene, though this is zero
		{
			// rotate to default angle
			AllUpperPart[i].localEulerAngles = UpTargetForMilleAttack;
			
			Animation2D.DoAnimate(AllUpperPart[i], DownTargetForMilleAttack, Animation2D.AnimationMode.LocalEulerAngles, false, 0f, AttackCurve, MilleAttackAnimationLength, new Vector3(1f,1f,1f));
			Invoke("OnMilleAttackFinished", MilleAttackAnimationLength + 0.1f);

		}
	}

	/// <summary>
	/// Sets the angles directly rather than tweening, so the hands snap back to zero.
	/// </summary>
	void OnMilleAttackFinished ()
	{
		for(int i = 0; i < 2; i++) // apply animation on hand, because rotated it from scene, though this is zero
		{
			// reset
			AllUpperPart[i].localEulerAngles = Vector3.zero;
		}
	}

}
