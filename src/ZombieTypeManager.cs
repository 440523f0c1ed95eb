using UnityEngine;

public class ZombieTypeManager : MonoBehaviour {

	public int ZombieComeCounter;
	public int TotalZombieOfSameType;//how many zombie of a particular type in a level...this will need
	//to count how many zombie of a type is left to kill!

	// Use this for initialization
	void Start () {
	}

	/// <summary>
	/// Overwrites rather than adds, so calling again for a new level resets the count of this type
	/// still to kill.
	/// </summary>
	public void SetKillLimit (int KillToFinish)
	{

		TotalZombieOfSameType = KillToFinish;
	}


}
