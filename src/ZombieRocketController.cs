/*
 * Flies a rocket toward a target and explodes it when it passes over the player. ActivateRocket
 * sets the target and starts a 2 s tween and a polling loop. CalculateDistanceFromPlayer reruns
 * every 0.05 s while the object is active. When the horizontal gap is under MinimumDistance and
 * the player body's local y is below zero, it hides the rocket, calls PC.ChangeToWhite unless
 * shielded and plays the explosion, at most once per activation. DisableBulletOnFinish stops the
 * particles and deactivates the object.
 */
using UnityEngine;
using PRIDALIN;

public class ZombieRocketController : MonoBehaviour {

public ParticleSystem PS;
	private float MinimumDistance=1.0f;
	private float Speed =10.0f;
	public PRIDALINAnimationCurve RocketCurve;
	public GameObject Player;
	private float XDistance;
	public PlayerController PC;
	public Vector3 TargetPosition2;
	private bool ISSendOnce;
	private bool CanFire;
		public SoundManager SM;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	// The rocket moves here only while CanFire is true; arriving or hitting clears it.
	if(CanFire){
		transform.localPosition=Vector3.MoveTowards(transform.localPosition,TargetPosition2,Speed*Time.deltaTime);
		// Arrival is judged on x alone with exact equality, which works because MoveTowards
		// returns the target itself once within range.
		if(transform.localPosition.x==TargetPosition2.x){
			CanFire=false;
			Invoke("DisableBulletOnFinish",0.4f);
		}
		}
	}
	private void CalculateDistanceFromPlayer(){
		XDistance=Mathf.Abs(transform.localPosition.x-Player.transform.localPosition.x);
		// The poll schedules its next run before checking the distance, and stops once the object
		// is inactive.
		if(gameObject.activeSelf){
		Invoke("CalculateDistanceFromPlayer",0.05f);
		}
		if(XDistance<MinimumDistance){
			if(PC.PlayerBody.localPosition.y<0){
				if(!ISSendOnce){
					// Raises DamageFactor by 0.5 for this hit, so 1.0 becomes 1.5; the saved value
					// is restored after it, shielded or not.
					PlayerOldDamageFactor=PlayerBulletDamageFactor=PC.DamageFactor;
					PlayerBulletDamageFactor=PlayerBulletDamageFactor+0.5f;
					PC.DamageFactor=PlayerBulletDamageFactor;
					gameObject.GetComponent<Renderer>().enabled=false;
					if(gameObject.activeSelf){
						if(!PlayerPowerPickUpManager.IsShielded){
							PC.ChangeToWhite();
						}
					}
					PC.DamageFactor=PlayerOldDamageFactor;
					PRIDALIN.Animation2D.StopAndRemoveAllAnimations(transform);
					Invoke("DisableBulletOnFinish",2.1f);
					ISSendOnce=true;
					PS.Play();
						SM.PlayPowerExplosionSound();
					CanFire=false;
				}
			}
		}

	}
	public float PlayerOldDamageFactor;
	public float PlayerBulletDamageFactor;
	private void HideExplosionAfterEffect(){
	}
	private void ActivateRocket(Vector3 TargetPosition){
		TargetPosition2=TargetPosition;
		// Resetting ISSendOnce lets each activation explode once.
		ISSendOnce=false;
		gameObject.GetComponent<Renderer>().enabled=true;
		Invoke("CalculateDistanceFromPlayer",0f);
		PRIDALIN.Animation2D.DoAnimate(transform,TargetPosition,PRIDALIN.Animation2D.AnimationMode.LocalPosition,false,0,RocketCurve,2,new Vector3(1,0,0));
		// Disables the rocket 0.1 s after the 2 s tween ends; a hit schedules its own 2.1 s
		// disable in addition to this one.
		Invoke("DisableBulletOnFinish",2.1f);
	}
	private void DisableBulletOnFinish(){
		PS.Stop();
		gameObject.SetActive(false);
	}
}
