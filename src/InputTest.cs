using UnityEngine;
using PRIDALIN;

public class InputTest : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	public GUIText InputText;
	// Update is called once per frame
	void Update () {
        // Prints and shows the InputX enabled state every frame.
        print("Input "+InputX.enabled);
        InputText.text = "Input : "+InputX.enabled.ToString();
	}
}
