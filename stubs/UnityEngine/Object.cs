// Plain stand-in of the Unity engine (not the engine): the scene's objects, components and
// transforms, with only the members the game's scripts and the start call.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		public static Object Instantiate (Object original)
		{
			return ((GameObject)original).Clone ();
		}

		// Takes effect at the end of the frame.
		public static void Destroy (Object obj)
		{
			Engine.doomed.Add ((GameObject)obj);
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		bool active = true;
		public string tag = "Untagged";

		public GameObject (string name)
		{
			this.name = name;
			AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public Transform transform { get { return (Transform)components [0]; } }

		public Camera camera { get { return GetComponent<Camera> (); } }

		public bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			active = value;
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () where T : Component
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T[] GetComponents<T> () where T : Component
		{
			return components.OfType<T> ().ToArray ();
		}

		public static GameObject Find (string name)
		{
			return Engine.objects.Find (o => o.name == name && o.activeInHierarchy);
		}

		// Calls the method of that name on each enabled behaviour, with value when it takes one.
		public void SendMessage (string methodName, object value = null)
		{
			if (activeInHierarchy)
				foreach (var behaviour in GetComponents<MonoBehaviour> ())
					if (behaviour.enabled)
						Engine.Call (behaviour, methodName, value);
		}

		internal GameObject Clone ()
		{
			GameObject copy = new GameObject (name + "(Clone)") { tag = tag, active = active };
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localScale = transform.localScale;
			copy.transform.eulerAngles = transform.eulerAngles;
			foreach (var component in components.Skip (1)) {
				Component clone = component.Copy ();
				clone.gameObject = copy;
				copy.components.Add (clone);
			}
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public Renderer renderer { get { return GetComponent<Renderer> (); } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T> ();
		}

		internal Component Copy ()
		{
			return (Component)MemberwiseClone ();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		// Runs the routine up to its first yield now, and on from there in later frames.
		public void StartCoroutine (IEnumerator routine)
		{
			if (routine.MoveNext ())
				Engine.routines.Add (routine);
		}
	}

	// Positions add up along the parents; the parents' rotation and scale are left out.
	public class Transform : Component, IEnumerable
	{
		readonly List<Transform> children = new List<Transform> ();
		Transform parentTransform;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		public Vector3 eulerAngles;

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		// Keeps the world position, as in the engine.
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 world = position;
				if (parentTransform != null)
					parentTransform.children.Remove (this);
				parentTransform = value;
				if (value != null)
					value.children.Add (this);
				position = world;
			}
		}

		public Transform FindChild (string name)
		{
			return children.Find (child => child.name == name);
		}

		public Transform GetChild (int index)
		{
			return children [index];
		}

		public IEnumerator GetEnumerator ()
		{
			return children.ToList ().GetEnumerator ();
		}

		public void Rotate (Vector3 eulers)
		{
			eulerAngles += eulers;
		}

		public void Rotate (float x, float y, float z)
		{
			Rotate (new Vector3 (x, y, z));
		}

		public void Translate (float x, float y, float z)
		{
			localPosition += new Vector3 (x, y, z);
		}
	}
}
