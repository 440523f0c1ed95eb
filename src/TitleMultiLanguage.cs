/*
 * Sets the title texture from L_PRIDALIN.SysLang, running 0.1 s after Start.
 */
using UnityEngine;

public class TitleMultiLanguage : MonoBehaviour {
	public GameObject ScoreLable;
	public LocalizationByPRIDALIN L_PRIDALIN;
	public Texture2D[] TitleArray;
	public GameObject GameTitle;
	// Use this for initialization
	void Start () {
		// The 0.1 s delay makes SetCurrentLang run after this frame's Start calls.
		Invoke("SetCurrentLang",0.1f);
	}
	void SetCurrentLang()
	{
		// TitleArray order: 0 Arabic, 1 Chinese Simplified, 2 Chinese Traditional and plain
		// Chinese, 3 English, 4 French, 5 Japanese, 6 Russian, 7 Spanish. Any other value falls
		// back to English, so the array needs at least eight entries.
		if(L_PRIDALIN.SysLang=="Arabic")
		{
			GameTitle.GetComponent<Renderer>().material.mainTexture = TitleArray[0];

		}
		else if(L_PRIDALIN.SysLang=="ChineseSimplified")
		{
			GameTitle.GetComponent<Renderer>().material.mainTexture = TitleArray[1];
		}
		else if(L_PRIDALIN.SysLang=="ChineseTraditional")
		{
			GameTitle.GetComponent<Renderer>().material.mainTexture = TitleArray[2];

		}
		
		else if(L_PRIDALIN.SysLang=="Chinese")
		{
			GameTitle.GetComponent<Renderer>().material.mainTexture = TitleArray[2];

		}
		
		else if(L_PRIDALIN.SysLang=="English")
		{
			GameTitle.GetComponent<Renderer>().material.mainTexture = TitleArray[3];
		}
		else if(L_PRIDALIN.SysLang=="French")
		{
			GameTitle.GetComponent<Renderer>().material.mainTexture = TitleArray[4];

		}
		else if(L_PRIDALIN.SysLang=="Japanese")
		{
			GameTitle.GetComponent<Renderer>().material.mainTexture = TitleArray[5];

		}
		else if(L_PRIDALIN.SysLang=="Russian")
		{
			GameTitle.GetComponent<Renderer>().material.mainTexture = TitleArray[6];	

		}
		else if(L_PRIDALIN.SysLang=="Spanish")
		{
			GameTitle.GetComponent<Renderer>().material.mainTexture = TitleArray[7];
	
		}
		else
		{
			GameTitle.GetComponent<Renderer>().material.mainTexture = TitleArray[3];

		}

	}
}
