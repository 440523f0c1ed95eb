using UnityEngine;

namespace PRIDALIN
{
	/// <summary>
	/// Shows Frames one after another on the renderer while playing.
	/// </summary>
	public class FramesAnimation : MonoBehaviour {
		public Texture2D[] Frames;
		public float FramesPerSecond = 10;
		public float SpeedMultiplier = 1;
		bool playing;
		float elapsed;

		// Plays on from the current frame; calling it while playing changes nothing.
		public void StartAnimation ()
		{
			playing = true;
		}

		public void StopAnimation ()
		{
			playing = false;
		}

		public void RevertToInitialState ()
		{
			playing = false;
			elapsed = 0;
			GetComponent<Renderer>().material.mainTexture = Frames[0];
		}

		void Update ()
		{
			if (!playing)
				return;
			elapsed += Time.deltaTime;
			GetComponent<Renderer>().material.mainTexture = Frames[(int)(elapsed * FramesPerSecond * SpeedMultiplier) % Frames.Length];
		}
	}
}
