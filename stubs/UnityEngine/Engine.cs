// Plain stand-in of the Unity engine's player loop (not the engine): the live objects, and one
// frame at a fixed time step, run by the start.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<GameObject> doomed = new List<GameObject> ();
		internal static readonly List<IEnumerator> routines = new List<IEnumerator> ();
		public static bool quit;

		public static void Reset ()
		{
			objects.Clear ();
			doomed.Clear ();
			routines.Clear ();
			quit = false;
		}

		// A prefab is not live: no messages, and Find does not see it.
		public static GameObject Prefab (GameObject go)
		{
			objects.Remove (go);
			return go;
		}

		public static void Frame ()
		{
			List<MonoBehaviour> fresh;
			while ((fresh = Live ().Where (b => !b.started).ToList ()).Count > 0)
				foreach (var behaviour in fresh) {
					behaviour.started = true;
					Call (behaviour, "Start");
				}
			Broadcast ("FixedUpdate");
			foreach (var body in objects.Where (o => o.activeInHierarchy).Select (o => o.GetComponent<Rigidbody> ()).Where (b => b != null)) {
				// Gravity is integrated by hand with no contacts or drag, whereas Unity's physics
				// also resolves collisions.
				body.velocity.y -= 9.81f * Time.deltaTime;
				body.transform.position += body.velocity * Time.deltaTime;
			}
			Broadcast ("Update");
			foreach (var routine in routines.ToList ()) {
				// A coroutine waiting on a WWW blocks this whole frame until the download ends,
				// whereas Unity keeps running frames and resumes it later.
				if (routine.Current is WWW)
					((WWW)routine.Current).Wait ();
				if (!routine.MoveNext ())
					routines.Remove (routine);
			}
			Input.held.Clear ();
			Input.down.Clear ();
			foreach (var go in doomed)
				Remove (go);
			doomed.Clear ();
		}

		static void Remove (GameObject go)
		{
			foreach (Transform child in go.transform)
				Remove (child.gameObject);
			go.transform.parent = null;
			objects.Remove (go);
		}

		static List<MonoBehaviour> Live ()
		{
			return objects.Where (o => o.activeInHierarchy).SelectMany (o => o.GetComponents<MonoBehaviour> ()).Where (b => b.enabled).ToList ();
		}

		public static void Broadcast (string methodName)
		{
			foreach (var behaviour in Live ())
				Call (behaviour, methodName);
		}

		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo> ();

		// An IEnumerator the method gives back runs as a coroutine.
		internal static void Call (MonoBehaviour behaviour, string methodName, object value = null)
		{
			string id = behaviour.GetType () + "." + methodName;
			MethodInfo method;
			if (!methods.TryGetValue (id, out method))
				methods [id] = method = behaviour.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
				return;
			IEnumerator routine = method.Invoke (behaviour, method.GetParameters ().Length == 0 ? null : new [] { value }) as IEnumerator;
			if (routine != null)
				behaviour.StartCoroutine (routine);
		}
	}
}
