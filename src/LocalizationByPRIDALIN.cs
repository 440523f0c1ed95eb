using UnityEngine;

public class LocalizationByPRIDALIN : MonoBehaviour {
	// The system language's name, such as "English" or "ChineseSimplified".
	public string SysLang;

	// The language that TranslateIfAvailable uses.
	public PRIDALINLocalizationController.Language currentLanguage {
		get { return PRIDALINLocalizationController.CurrentLanguage; }
		set { PRIDALINLocalizationController.CurrentLanguage = value; }
	}

	void Awake ()
	{
		SysLang = Application.systemLanguage.ToString();
	}
}
