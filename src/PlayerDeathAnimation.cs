/*
 * Plays the death scene. It moves Kabar and its target to the dead player's x, tweens Kabar down
 * to the target over 1 s, and then starts the particles and grows DeathText to DeathTextTarget's
 * scale. PlayerController calls KabarDownAnimation from PlayerDeath and calls
 * ResetPlayerDeathObjects from ResetKabarObjs.
 */
using UnityEngine;
using PRIDALIN;

public class PlayerDeathAnimation : MonoBehaviour {

	public GameObject Kabar;
	public GameObject KabarTarget;
	public GameObject KabarInitialPosition;
	public Vector3 KabarTempPosition;
	public Vector3 KabarTargetTempPosition;

	public GameObject DeathText;
	public GameObject DeathTextTarget;
	public PRIDALINAnimationCurve DownCurve;
	public PRIDALINAnimationCurve KabarCurve;
	public GameObject PlayerMain;

	public PlayerController PC;
	public FadeScreen FS;
	public GameObject SplashScreenGO;
	public GameObject PlayAreaGO;
	public SplashScreenManager SSM;

	public ParticleSystem PlayerDeathPS;
	public GameObject PlayerDeathParticles;
	public GameObject ZombieSet;

	void Start () 
	{

	}
	
	
	void Update () 
	{

	}

	public void KabarDownAnimation()
	{
		// Align kabar position faceing towards the dead player position
		KabarTempPosition = Kabar.transform.localPosition;
		KabarTempPosition.x = PlayerMain.transform.localPosition.x;
		Kabar.transform.localPosition = KabarTempPosition;

		// The target is moved too, so the tween is a straight vertical drop above the player.
		KabarTargetTempPosition = KabarTarget.transform.localPosition;
		KabarTargetTempPosition.x = PlayerMain.transform.localPosition.x;
		KabarTarget.transform.localPosition = KabarTargetTempPosition;

		
		Animation2D.DoAnimate(Kabar.transform, KabarTarget.transform.localPosition, Animation2D.AnimationMode.LocalPosition, false, 0f, KabarCurve, 1f, new Vector3(1f,1f,1f));
		// The delay equals the 1 s drop, so the text appears as Kabar lands.
		Invoke("DeathTextAnimation", 1f);

	}

	void DeathTextAnimation()
	{
		PlayerDeathParticles.SetActive(true);
		PlayerDeathPS.Play();
		Animation2D.DoAnimate(DeathText.transform, DeathTextTarget.transform.localScale, Animation2D.AnimationMode.LocalScale, false, 0f, DownCurve, 1f, new Vector3(1f,1f,1f));
	}

	public void ResetPlayerDeathObjects()
	{
		// remove all kabar & text for next time
		Debug.Log("ResetPlayer");
		Kabar.transform.localPosition = KabarInitialPosition.transform.localPosition;
		// Zero scale hides the text until the next grow tween.
		DeathText.transform.localScale = Vector3.zero;
	}
}
