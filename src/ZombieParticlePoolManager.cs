using UnityEngine;

public class ZombieParticlePoolManager : MonoBehaviour {

	public GameObject[] ParticleArray;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// Reuses the first inactive pooled object; if every entry is already active, nothing is
	/// spawned and the call returns silently.
	/// </summary>
	public void ActivateParticleFromPool (Vector3 SpawnPosition)
	{

		for (int i=0; i<ParticleArray.Length; i++) {
			if (!ParticleArray[i].activeSelf)
			{
				// Position is set before activation so the effect never shows for a frame at its
				// old spot.
				ParticleArray[i].transform.localPosition = SpawnPosition;
				ParticleArray[i].SetActive(true);
				ParticleArray[i].BroadcastMessage("ShowZombieParticle");
				break;
				
			}// End of IF
			
		}// End of for

		
	}// End of it

}
