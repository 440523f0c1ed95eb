using System.Collections.Generic;

/// <summary>
/// The game's phrases in the current language. English and strings not in the table come back as
/// they are.
/// </summary>
public static class PRIDALINLocalizationController {
	public enum Language { English, Spanish, Arabic, French, Japanese, Chinese }
	public static Language CurrentLanguage;

	// Each English phrase with its Spanish, Arabic, French, Japanese and Chinese texts.
	static Dictionary<string, string[]> Texts = new Dictionary<string, string[]> {
		{ "Sharing Failed.", new[] { "Error al compartir.", "فشلت المشاركة.", "Échec du partage.", "共有に失敗しました。", "分享失败。" } },
		{ "Please Wait...", new[] { "Espere, por favor...", "يرجى الانتظار...", "Veuillez patienter...", "お待ちください...", "请稍候..." } },
		{ "Shared Completed.", new[] { "Compartido correctamente.", "تمت المشاركة بنجاح.", "Partage terminé.", "共有が完了しました。", "分享完成。" } },
		{ "Logged Out successfully", new[] { "Sesión cerrada correctamente", "تم تسجيل الخروج بنجاح", "Déconnexion réussie", "ログアウトしました", "已成功退出登录" } },
		{ "Score :", new[] { "Puntuación :", "النتيجة :", "Score :", "スコア :", "得分 :" } },
		{ "Zombies Infection is Rising. Clean the earth now !!", new[] { "La infección zombi está aumentando. ¡¡Limpia la Tierra ya!!", "عدوى الزومبي في ازدياد. طهّر الأرض الآن !!", "L'infection zombie se propage. Nettoyez la Terre maintenant !!", "ゾンビ感染が拡大中。今すぐ地球を浄化せよ！！", "僵尸感染正在蔓延。立即净化地球！！" } }
	};

	public static string TranslateIfAvailable (this string text)
	{
		string[] t;
		if (CurrentLanguage == Language.English || !Texts.TryGetValue(text, out t))
			return text;
		return t[(int)CurrentLanguage - 1];
	}
}
