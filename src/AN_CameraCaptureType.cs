/// <summary>
/// Two camera capture kinds: Thumbnail and FullSizePhoto.
/// </summary>
public enum AN_CameraCaptureType {
	Thumbnail,
	FullSizePhoto
}
