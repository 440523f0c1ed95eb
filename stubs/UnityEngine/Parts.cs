// Stand-in for Unity's components, physics, input and services (Renderer, Physics, Input, Application, PlayerPrefs...): Unity is not on these machines.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum KeyCode { A, D, L, P, Escape }
	public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }
	public enum SystemLanguage { Arabic, Chinese, ChineseSimplified, ChineseTraditional, English, French, German, Japanese, Russian, Spanish, Unknown }

	// A box of the object's position and scale.
	public class Collider : Behaviour { }

	public class Camera : Behaviour
	{
		// A screen point is the world x, y.
		public Ray ScreenPointToRay (Vector3 position) { return new Ray(new Vector3(position.x, position.y, -1000), Vector3.forward); }
	}

	public class Shader : Object { }
	public class Texture : Object { }
	public class Texture2D : Texture
	{
		public Texture2D (int width, int height) { }
	}

	public class Material
	{
		public Color color = Color.white;
		public Texture mainTexture;
		public Shader shader;
	}

	public class Renderer : Behaviour
	{
		Material own;
		public Material material { get { return own ?? (own = new Material()); } set { own = value; } }
		/// <summary>
		/// sharedMaterial is the same object as material here; in Unity, reading material gives the
		/// renderer its own copy, apart from sharedMaterial.
		/// </summary>
		public Material sharedMaterial { get { return material; } set { material = value; } }
		// The object's scale; a TextMesh is as wide as its longest line.
		public Bounds bounds
		{
			get
			{
				Vector3 size = transform.lossyScale;
				TextMesh text = GetComponent<TextMesh>();
				if (text)
					size.x *= text.text.Split('\n').Max(l => l.Length) * 0.1f;
				return new Bounds { size = new Vector3(Mathf.Abs(size.x), Mathf.Abs(size.y), Mathf.Abs(size.z)) };
			}
		}
	}

	public class TextMesh : Component
	{
		public string text = string.Empty;
		public Color color = Color.white;
	}

	public class GUIText : Behaviour
	{
		public string text = string.Empty;
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying;
		public float duration = 1;
		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public void PlayOneShot (AudioClip clip) { Debug.Log("Sound " + clip.name); }
		public void Stop () { Debug.Log("Sounds stopped"); }
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class WaitForEndOfFrame { }

	public static class Physics
	{
		// The nearest enabled collider under the ray's x, y.
		public static bool Raycast (Ray ray, out RaycastHit hit)
		{
			// The ray's direction is ignored: a collider is hit when its x, y box holds the
			// origin, and the lowest z wins, on every layer including Ignore Raycast; Unity
			// follows the direction in 3D and skips that layer by default.
			hit = new RaycastHit { collider = Colliders(-1).Where(c => Enter(ray.origin, ray.origin, c) == 0).OrderBy(c => c.transform.position.z).FirstOrDefault() };
			return hit.collider != null;
		}

		// The first collider on the layers of the mask that the line from start to end enters; one that holds start is not hit.
		public static bool Linecast (Vector3 start, Vector3 end, out RaycastHit hit, int layerMask)
		{
			hit = new RaycastHit { collider = Colliders(layerMask).Where(c => Enter(start, end, c) > 0).OrderBy(c => Enter(start, end, c)).FirstOrDefault() };
			return hit.collider != null;
		}

		static IEnumerable<Collider> Colliders (int layerMask)
		{
			return Engine.Objects.Where(g => g.activeInHierarchy && (layerMask & 1 << g.layer) != 0).Select(g => g.GetComponent<Collider>()).Where(c => c && c.enabled);
		}

		// Where along the line, from 0 to 1, it enters the box in x and y; -1 when it misses.
		static float Enter (Vector3 start, Vector3 end, Collider c)
		{
			Vector3 center = c.transform.position, size = c.transform.lossyScale;
			float enter = 0, leave = 1;
			// Only x and y are tested, so depth never keeps a line out of a box; Unity's 3D
			// physics also checks z.
			for (int i = 0; i < 2; i++)
			{
				float low = center[i] - Mathf.Abs(size[i]) / 2, high = center[i] + Mathf.Abs(size[i]) / 2, d = end[i] - start[i];
				if (d == 0)
				{
					if (start[i] < low || start[i] > high)
						return -1;
					continue;
				}
				float a = (low - start[i]) / d, b = (high - start[i]) / d;
				enter = Math.Max(enter, Math.Min(a, b));
				leave = Math.Min(leave, Math.Max(a, b));
			}
			return enter <= leave ? enter : -1;
		}
	}

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		static Dictionary<string, SystemLanguage> languages = new Dictionary<string, SystemLanguage> {
			{ "zh_CN", SystemLanguage.ChineseSimplified }, { "zh_TW", SystemLanguage.ChineseTraditional }, { "ar", SystemLanguage.Arabic }, { "zh", SystemLanguage.Chinese },
			{ "en", SystemLanguage.English }, { "fr", SystemLanguage.French }, { "de", SystemLanguage.German }, { "ja", SystemLanguage.Japanese }, { "ru", SystemLanguage.Russian }, { "es", SystemLanguage.Spanish } };

		// From the LANG setting, English when it is unset.
		public static SystemLanguage systemLanguage
		{
			get
			{
				string lang = (Environment.GetEnvironmentVariable("LANG") ?? "C").Split('.')[0];
				if (lang == "C" || lang == "POSIX" || lang == "")
					return SystemLanguage.English;
				SystemLanguage found;
				return languages.TryGetValue(lang, out found) || languages.TryGetValue(lang.Split('_')[0], out found) ? found : SystemLanguage.Unknown;
			}
		}

		public static void LoadLevel (string name) { Debug.Log("LoadLevel " + name); Engine.Level = name; }
		public static void LoadLevel (int index) { LoadLevel(index.ToString()); }
		public static void OpenURL (string url) { Debug.Log("OpenURL " + url); }
		public static void Quit () { Debug.Log("Quit"); }
	}

	// Kept in memory.
	public static class PlayerPrefs
	{
		internal static Dictionary<string, int> values = new Dictionary<string, int>();
		public static int GetInt (string key) { return values.GetValueOrDefault(key); }
		public static void SetInt (string key, int value) { values[key] = value; }
		public static void DeleteKey (string key) { values.Remove(key); }
		public static void DeleteAll () { values.Clear(); }
	}

	public static class Input
	{
		internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		internal static bool mouse, mouseDown, mouseUp;
		public static Vector3 mousePosition;
		public static bool GetKey (KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown (KeyCode key) { return down.Contains(key); }
		public static bool GetKeyUp (KeyCode key) { return up.Contains(key); }
		/// <summary>
		/// Every button number reads the same single mouse state here; Unity tracks each button
		/// apart.
		/// </summary>
		public static bool GetMouseButton (int button) { return mouse; }
		public static bool GetMouseButtonDown (int button) { return mouseDown; }
		public static bool GetMouseButtonUp (int button) { return mouseUp; }
	}
}
