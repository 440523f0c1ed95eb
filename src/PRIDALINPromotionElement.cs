/// <summary>
/// One promoted game: the texts, "#RRGGBB" colours and store link that PRIDALINStartAlert shows.
/// </summary>
[System.Serializable]
public class PRIDALINPromotionElement {
	public string GameName, ButtonText, BackgroundMessage, StoreURL;
	public string HeaderTextColor, ButtonTextColor, HeaderColor, ButtonColor, BackgroundColor, BackgroundTextColor;
}
