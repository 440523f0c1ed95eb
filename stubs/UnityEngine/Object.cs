// Stand-in for Unity's object model (UnityEngine.Object, GameObject, Component, Transform, MonoBehaviour): Unity is not on these machines.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }

		/// <summary>
		/// Destruction is immediate here: the object tests false and leaves Engine.Objects at once,
		/// its children go with it, and OnDestroy is never called; Unity destroys at the end of the
		/// current frame and calls OnDestroy.
		/// </summary>
		public static void Destroy (Object o)
		{
			if (o is Component c) { c.destroyed = true; c.gameObject.components.Remove(c); return; }
			GameObject g = (GameObject)o;
			foreach (Transform t in g.transform.children.ToArray())
				Destroy(t.gameObject);
			g.transform.parent = null;
			foreach (Component c2 in g.components)
				c2.destroyed = true;
			g.destroyed = true;
			Engine.Objects.Remove(g);
		}

		public static void DontDestroyOnLoad (Object o)
		{
			(o as GameObject ?? ((Component)o).gameObject).kept = true;
		}

		// As in Unity, a destroyed object tests false and equals null.
		public static implicit operator bool (Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator == (Object a, Object b) { return !a || !b ? !a && !b : ReferenceEquals(a, b); }
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public override bool Equals (object o) { return base.Equals(o); }
		public override int GetHashCode () { return base.GetHashCode(); }
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool kept;
		bool active = true;
		public string tag = "Untagged";
		public int layer;
		public Transform transform;

		public GameObject (string name)
		{
			this.name = name;
			Engine.Objects.Add(this);
			transform = AddComponent<Transform>();
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		/// <summary>
		/// Only a flag is set: OnEnable and OnDisable are not called, and Awake waits for the next
		/// Engine.Step; Unity calls them during SetActive.
		/// </summary>
		public void SetActive (bool value) { active = value; }

		public T GetComponent<T> () { return components.OfType<T>().FirstOrDefault(); }

		public T AddComponent<T> () where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour b)
				Engine.Behaviours.Add(b);
			return c;
		}

		// Calls the method on every script of the object, private ones too, as Unity does.
		public void SendMessage (string method, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			if (!Send(method, value) && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + method + " has no receiver!");
		}
		public void SendMessage (string method, SendMessageOptions options) { SendMessage(method, null, options); }

		public void BroadcastMessage (string method, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			if (!Broadcast(method, value) && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("BroadcastMessage " + method + " has no receiver!");
		}
		public void BroadcastMessage (string method, SendMessageOptions options) { BroadcastMessage(method, null, options); }

		bool Send (string method, object value)
		{
			bool found = false;
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray())
				found |= Engine.Call(b, method, value);
			return found;
		}

		bool Broadcast (string method, object value)
		{
			if (!activeInHierarchy)
				return false;
			bool found = Send(method, value);
			foreach (Transform t in transform.children.ToArray())
				found |= t.gameObject.Broadcast(method, value);
			return found;
		}

		public static GameObject Find (string name)
		{
			return Engine.Objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public T GetComponent<T> () { return gameObject.GetComponent<T>(); }
		public void SendMessage (string method, SendMessageOptions options) { gameObject.SendMessage(method, options); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void Invoke (string method, float time) { Engine.Schedule(this, method, time, 0); }
		public void InvokeRepeating (string method, float time, float rate) { Engine.Schedule(this, method, time, rate); }
		public void CancelInvoke () { Engine.Cancel(this, null); }
		public void CancelInvoke (string method) { Engine.Cancel(this, method); }
		public void StartCoroutine (IEnumerator routine) { Engine.StartCoroutine(this, routine); }
		public static void print (object message) { Debug.Log(message); }
	}

	public class Transform : Component
	{
		public Vector3 localPosition, localEulerAngles;
		public Vector3 localScale = Vector3.one;
		internal List<Transform> children = new List<Transform>();
		Transform up;

		// As in Unity, a new parent keeps the world position.
		public Transform parent
		{
			get { return up; }
			set
			{
				Vector3 p = position;
				if (up != null)
					up.children.Remove(this);
				up = value;
				if (up != null)
					up.children.Add(this);
				position = p;
			}
		}

		public Vector3 lossyScale { get { return up == null ? localScale : Vector3.Scale(up.lossyScale, localScale); } }
		public Vector3 position
		{
			// Rotation is ignored: localEulerAngles never enters position, so a child is placed by
			// its parent's position and scale alone, unlike in Unity.
			get { return up == null ? localPosition : up.position + Vector3.Scale(up.lossyScale, localPosition); }
			set { localPosition = up == null ? value : Vector3.Scale(value - up.position, new Vector3(1 / up.lossyScale.x, 1 / up.lossyScale.y, 1 / up.lossyScale.z)); }
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild (int index) { return children[index]; }
		public Transform FindChild (string name) { return children.FirstOrDefault(t => t.name == name); }
		public void Translate (Vector3 translation) { position += translation; }
	}
}
