/*
 * Walks a menu zombie back and forth between Target1 and Target2 for a random duration, flipping
 * its x scale on each leg. StartWalking1 starts when SplashScreenManager sends it as a message,
 * and each leg schedules the other.
 */
using UnityEngine;
using PRIDALIN;

public class ZombieAnimationAtSplashScreen : MonoBehaviour {

public float RandomDelay;

public float RandomAnimationLength;

public PRIDALINAnimationCurve WalkCurve;

public Transform Target1;
public Transform Target2;

public Vector3 ZombieScale;

public FramesAnimation WalkFrams;
	// Use this for initialization
	void Start () {
	// Start2 runs at 2 s and then every 7 s: it rereads the scale, rolls a new RandomDelay and
	// restarts the frame animation.
	InvokeRepeating("Start2",2,7);
	}
	void Start2()
	{
		ZombieScale=transform.localScale;
		// With int arguments Random.Range returns 0 or 1, never 2.
		RandomDelay=Random.Range(0,2);
		WalkFrams.StartAnimation();
	}
	void StartWalking1(){
		ZombieScale.x=-2.5f;
		transform.localScale=ZombieScale;
		RandomAnimationLength=Random.Range(10,20); 
		// Range(10,20) gives 10 to 19 s; example: a 10 s leg gives a speed multiplier of 10, and a
		// 19 s leg gives about 5.3.
		WalkFrams.SpeedMultiplier=100/RandomAnimationLength;
		PRIDALIN.Animation2D.DoAnimate(transform,Target1.localPosition, PRIDALIN.Animation2D.AnimationMode.LocalPosition,false,RandomDelay, WalkCurve,RandomAnimationLength, new Vector3(1,1,1));
		// The return leg starts 0.1 s after this leg's delay plus its length.
		Invoke("StartWalking2",RandomDelay+RandomAnimationLength+0.1f);
	}
	void StartWalking2(){
		ZombieScale.x=2.5f;
		transform.localScale=ZombieScale;
		PRIDALIN.Animation2D.DoAnimate(transform,Target2.localPosition, PRIDALIN.Animation2D.AnimationMode.LocalPosition,false,RandomDelay, WalkCurve,RandomAnimationLength, new Vector3(1,1,1));
		Invoke("StartWalking1",RandomDelay+RandomAnimationLength+0.1f);
	}
}
