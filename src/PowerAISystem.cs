using UnityEngine;
using PRIDALIN;

public class PowerAISystem : MonoBehaviour {

	public GameObject FinalTarget;

	RaycastHit hit;
		
	public Vector3 FinalTargetPosition;
	public Vector3 FinalTarget2;

	// Layers to be ingore by raycast
	public LayerMask LayersToIgnore;
	bool CanLineCast;
	public bool CanCheck;
	public PRIDALINAnimationCurve PowerDownCurve;

	void Start () 
	{
		// 3 << 12 selects layers 12 and 13; the linecast is inverted with ~ so that those two
		// layers are ignored.
		LayersToIgnore = 3 << 12;

	}
		
	
	public void StartPowerAISystem()
	{

		FinalTarget.transform.localPosition = transform.localPosition;
		Vector3 TempPosition = FinalTarget.transform.localPosition;
		// The check line runs straight down from the power to y = -3.
		TempPosition.y = -3;
		FinalTarget.transform.localPosition = TempPosition;

		CanLineCast = true;
		CanCheck = true;

	}
	
	public void StopPowerAISystem()
	{
	}

	void Update () 
	{
		if(CanCheck)
			CheckPositionAwail();
	}

	void StopLineCasting ()
	{
		CanCheck = false;
	}

	void CheckPositionAwail()
	{
		if (Physics.Linecast (transform.position, FinalTarget.transform.position, out hit, ~LayersToIgnore) && hit.transform.tag == "Powers")
		{
			// When another power is in the way, the power does not move.
			Debug.DrawLine(transform.position, hit.transform.position, Color.red);
		}
		else
		{
			Debug.DrawLine(transform.position, FinalTarget.transform.position, Color.blue);

			// if no object is there or other than above condition, we can move
			if(CanLineCast)
			{
				
				FinalTarget2 = transform.localPosition;
				// The power drops to y = -1 once only, because CanLineCast is cleared, and
				// checking stops after the 0.1 s tween.
				FinalTarget2.y = -1;
				float TempDuration = .1f;
				Animation2D.DoAnimate(transform, FinalTarget2, Animation2D.AnimationMode.LocalPosition, false, 0f, PowerDownCurve, TempDuration, new Vector3(0f,1f,0f));
				CanLineCast = false;

				Invoke("StopLineCasting", TempDuration); // Since after some time this field is changed to false, so that the game is not running heavy
			}
		}
	}

}
