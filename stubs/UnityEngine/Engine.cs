// Stand-in only: the frame loop that Unity runs (Awake, Start, Update, mouse events, Invoke, coroutines, level loads) and the calls that drive it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		class Timer { public MonoBehaviour Owner; public string Method; public Action Act; public float Due, Rate; }
		class Routine { public MonoBehaviour Owner; public IEnumerator Body; public float Due; public int Frame; }

		public const float FrameTime = 0.02f;
		// Builds the scene that Application.LoadLevel asks for, by name or index.
		public static Action<string> BuildLevel;
		internal static string Level;
		internal static List<GameObject> Objects = new List<GameObject>();
		internal static List<MonoBehaviour> Behaviours = new List<MonoBehaviour>();
		static List<Timer> timers = new List<Timer>();
		static List<Routine> routines = new List<Routine>();
		static Collider pressed;
		static int frame;

		public static void Reset ()
		{
			foreach (GameObject g in Objects.ToArray())
				if (g && g.transform.parent == null)
					Object.Destroy(g);
			Objects.Clear();
			Behaviours.Clear();
			timers.Clear();
			routines.Clear();
			PlayerPrefs.DeleteAll();
			Input.held.Clear();
			Input.mouse = false;
			Time.time = 0;
			Level = null;
			Debug.last = null;
		}

		public static void Run (float seconds)
		{
			for (int i = (int)Math.Round(seconds / FrameTime); i > 0; i--)
				Step();
		}

		public static void Key (KeyCode key, bool down)
		{
			if (down && Input.held.Add(key))
				Input.down.Add(key);
			if (!down && Input.held.Remove(key))
				Input.up.Add(key);
		}

		public static void Mouse (Vector3 position, bool down)
		{
			Input.mousePosition = position;
			Input.mouseDown |= down && !Input.mouse;
			Input.mouseUp |= !down && Input.mouse;
			Input.mouse = down;
		}

		// Any object of that name, an active one first.
		public static GameObject Find (string name)
		{
			return Objects.OrderBy(g => !g.activeInHierarchy).FirstOrDefault(g => g.name == name);
		}

		// Runs the action in a later frame, once the time has come.
		public static void After (float seconds, Action action) { timers.Add(new Timer { Act = action, Due = Time.time + seconds }); }

		public static void Step ()
		{
			frame++;
			Time.deltaTime = FrameTime;
			Time.time += FrameTime;
			Behaviours.RemoveAll(b => !b);
			// Awake runs only here, at the start of the first frame after the script was added or
			// its object became active, and Start follows in that same frame; Unity calls Awake at
			// once, inside AddComponent or SetActive.
			foreach (MonoBehaviour b in Behaviours.ToArray())
				if (!b.awoken && b && b.gameObject.activeInHierarchy)
				{
					b.awoken = true;
					Call(b, "Awake", null);
				}
			foreach (MonoBehaviour b in Live())
				if (!b.started)
				{
					b.started = true;
					Call(b, "Start", null);
				}
			RaycastHit hit;
			// The mouse position is used as world x, y with no camera; Unity casts the ray from
			// the main camera through the screen point.
			if (Input.mouseDown && Physics.Raycast(new Ray(Input.mousePosition, Vector3.forward), out hit))
			{
				pressed = hit.collider;
				hit.collider.gameObject.SendMessage("OnMouseDown", SendMessageOptions.DontRequireReceiver);
			}
			if (Input.mouseUp && Physics.Raycast(new Ray(Input.mousePosition, Vector3.forward), out hit) && hit.collider == pressed)
				hit.collider.gameObject.SendMessage("OnMouseUpAsButton", SendMessageOptions.DontRequireReceiver);
			foreach (MonoBehaviour b in Live())
				if (b.started)
					Call(b, "Update", null);
			for (Timer t; (t = timers.Where(x => x.Due <= Time.time).OrderBy(x => x.Due).FirstOrDefault()) != null; )
			{
				timers.Remove(t);
				if (t.Owner is null)
					Safe(t.Act);
				else if (t.Owner)
				{
					if (t.Rate > 0)
						Schedule(t.Owner, t.Method, t.Due - Time.time + t.Rate, t.Rate);
					Call(t.Owner, t.Method, null);
				}
			}
			foreach (Routine r in routines.ToArray())
				if (!r.Owner || !r.Owner.gameObject.activeInHierarchy)
					routines.Remove(r);
				else if (r.Frame < frame && r.Due <= Time.time)
					Resume(r);
			if (Level != null)
			{
				string level = Level;
				Level = null;
				foreach (GameObject g in Objects.ToArray())
					if (g && g.transform.parent == null && !g.kept)
						Object.Destroy(g);
				BuildLevel(level);
			}
			Input.down.Clear();
			Input.up.Clear();
			Input.mouseDown = Input.mouseUp = false;
		}

		static MonoBehaviour[] Live () { return Behaviours.Where(b => b && b.enabled && b.awoken && b.gameObject.activeInHierarchy).ToArray(); }

		internal static void Schedule (MonoBehaviour owner, string method, float time, float rate)
		{
			timers.Add(new Timer { Owner = owner, Method = method, Due = Time.time + time, Rate = rate });
		}

		internal static void Cancel (MonoBehaviour owner, string method)
		{
			timers.RemoveAll(t => ReferenceEquals(t.Owner, owner) && (method == null || t.Method == method));
		}

		internal static void StartCoroutine (MonoBehaviour owner, IEnumerator body)
		{
			Routine r = new Routine { Owner = owner, Body = body };
			routines.Add(r);
			Resume(r);
		}

		/// <summary>
		/// A resumed routine waits at least until the next frame: any yielded value other than
		/// WaitForSeconds, WaitForEndOfFrame included, means one frame, whereas Unity resumes
		/// WaitForEndOfFrame late in the same frame.
		/// </summary>
		static void Resume (Routine r)
		{
			r.Frame = frame;
			bool more = false;
			Safe(() => more = r.Body.MoveNext());
			if (!more)
				routines.Remove(r);
			else
				r.Due = r.Body.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
		}

		// Calls a method with no parameter or one, private ones too; false when the script has none of that name.
		internal static bool Call (MonoBehaviour target, string method, object value)
		{
			MethodInfo m = target.GetType().GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
				.FirstOrDefault(x => x.Name == method && x.GetParameters().Length <= 1);
			if (m == null)
				return false;
			Safe(() => {
				object result = m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { value });
				if (result is IEnumerator routine)
					StartCoroutine(target, routine);
			});
			return true;
		}

		// As in Unity, an exception in a script is logged and the frame goes on.
		static void Safe (Action action)
		{
			try
			{
				action();
			}
			catch (Exception e)
			{
				Exception inner = e is TargetInvocationException ? e.InnerException : e;
				Debug.LogError(inner.GetType().Name + ": " + inner.Message);
			}
		}
	}
}
