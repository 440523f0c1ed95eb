/*
 * Swaps the player's upper body, lower body and each UpperBodyParts renderer to ShieldShader on a
 * pickup, then back to NormalShader after 5 s. The static IsShielded flag lets other code read the
 * state. Start resets only the parts array.
 */
using UnityEngine;

public class PlayerPowerPickUpManager : MonoBehaviour {
	
	/// <summary>
	/// Static, so it is shared by all instances.
	/// </summary>
	public static bool IsShielded = false;
	
	public Shader ShieldShader;
	public Shader NormalShader;
	
	public GameObject PlayerUpperBody;
	public GameObject PlayerLowerBody;

	public GameObject[] UpperBodyParts;

	void Start () 
	{
		for(int i = 0; i < UpperBodyParts.Length; i++)
		{
			UpperBodyParts[i].GetComponent<Renderer>().material.shader = NormalShader;
		}
	}
	
	void Update () 
	{
	
	}


	public void ConvertToShield()
	{
			PlayerUpperBody.GetComponent<Renderer>().material.shader = ShieldShader;
			PlayerLowerBody.GetComponent<Renderer>().material.shader = ShieldShader;
		
			for(int i = 0; i < UpperBodyParts.Length; i++)
			{
				UpperBodyParts[i].GetComponent<Renderer>().material.shader = ShieldShader;
			}

			IsShielded = true;

			// A later pickup restarts the 5 s.
			CancelInvoke("ConvertToNormal");
			Invoke("ConvertToNormal", 5f);

	}
	
	/// <summary>
	/// Public, so it can end the shield early. Any pending Invoke still runs later and sets the
	/// same values again.
	/// </summary>
	public void ConvertToNormal()
	{
			PlayerUpperBody.GetComponent<Renderer>().material.shader = NormalShader;
			PlayerLowerBody.GetComponent<Renderer>().material.shader = NormalShader;

			for(int i = 0; i < UpperBodyParts.Length; i++)
			{
				UpperBodyParts[i].GetComponent<Renderer>().material.shader = NormalShader;
			}

			IsShielded = false;

	}

}
