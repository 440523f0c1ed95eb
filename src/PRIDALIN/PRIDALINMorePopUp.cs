/*
 * Registers itself as Instance on Awake, hides in Start, then Show and Close switch its object on
 * and off.
 */
using UnityEngine;

namespace PRIDALIN
{
	/// <summary>
	/// The more-games pop-up. It starts hidden.
	/// </summary>
	public class PRIDALINMorePopUp : MonoBehaviour {
		public static PRIDALINMorePopUp Instance;

		void Awake ()
		{
			Instance = this;
		}

		void Start ()
		{
			// Hiding here rather than in Awake lets Awake set Instance first.
			gameObject.SetActive(false);
		}

		public void Show ()
		{
			gameObject.SetActive(true);
		}

		public void Close ()
		{
			gameObject.SetActive(false);
		}
	}
}
