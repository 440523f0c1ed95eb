using UnityEngine;

namespace PRIDALIN
{
	/// <summary>
	/// Keys are values at evenly spaced times from 0 to 1. With fewer than two keys it is linear.
	/// </summary>
	[System.Serializable]
	public class PRIDALINAnimationCurve {
		public float[] Keys;

		public float Evaluate (float t)
		{
			t = Mathf.Clamp01(t);
			if (Keys == null || Keys.Length < 2)
				return t;
			float p = t * (Keys.Length - 1);
			int i = t < 1 ? (int)p : Keys.Length - 2;
			return Mathf.Lerp(Keys[i], Keys[i + 1], p - i);
		}
	}
}
