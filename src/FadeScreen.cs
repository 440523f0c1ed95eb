using UnityEngine;

/// <summary>
/// Fades its renderer's colour alpha over FadeTime: in to 1 (screen covered), out to 0.
/// </summary>
public class FadeScreen : MonoBehaviour {
	public float FadeTime = 0.5f;
	bool fading;
	float targetAlpha;

	public void ScreenFadeIn ()
	{
		targetAlpha = 1;
		fading = true;
	}

	public void ScreenFadeOut ()
	{
		targetAlpha = 0;
		fading = true;
	}

	void Update ()
	{
		if (!fading)
			return;
		Material m = GetComponent<Renderer>().material;
		Color c = m.color;
		c.a = Mathf.MoveTowards(c.a, targetAlpha, Time.deltaTime / FadeTime);
		m.color = c;
	}
}
