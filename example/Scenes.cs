// The start: plays the engine's part. It builds one scene the way its scene file would, runs
// the first frame, then reads commands from standard input, one a line (see README.md).
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Scenes
{
	public static void Main (string[] args)
	{
		// Needs at least one argument naming the scene. Load runs outside the try, so an unknown
		// scene or an empty argument list throws here and ends the program before any command is
		// read.
		Load (args);
		string line;
		// The loop ends at end of input or once Engine.quit is set, for example by
		// Application.Quit from a script or during a "frames" command.
		while (!Engine.quit && (line = System.Console.ReadLine ()) != null) {
			try {
				Command (line);
			} catch (System.Exception e) {
				// Engine.Call reaches scripts through MethodInfo.Invoke, which wraps a script's
				// exception in TargetInvocationException. GetBaseException unwraps it, so the
				// script's own message is printed and the loop carries on.
				System.Console.WriteLine (e.GetBaseException ().Message);
			}
		}
	}

	public static void Load (params string[] args)
	{
		// Clears the live objects, coroutines and quit flag, so loading again starts from an empty
		// scene instead of adding to the previous one.
		Engine.Reset ();
		switch (args [0]) {
		case "maze":
			Maze ();
			break;
		case "cube":
			CubeClimb ();
			break;
		case "download":
			Download (args);
			break;
		default:
			throw new System.ArgumentException ("no scene " + args [0] + "; the scenes are maze, cube, download");
		}
		// The first frame calls Start on every behaviour, repeating until none is left unstarted,
		// so behaviours created during Start are also started before FixedUpdate and Update run.
		Engine.Frame ();
	}

	public static void Command (string line)
	{
		// "  frames   3 " splits to ["frames", "3"], and a blank line gives an empty array, which
		// maps to case "". A missing or unparsable argument throws and is reported by Main.
		string[] words = line.Split (' ', System.StringSplitOptions.RemoveEmptyEntries);
		switch (words.Length == 0 ? "" : words [0]) {
		case "":
			break;
		case "frames":
			// A count of 0 or less runs no frames. The loop stops early if a frame sets quit.
			for (int i = int.Parse (words [1]); i > 0 && !Engine.quit; i--)
				Engine.Frame ();
			break;
		case "tap":
			// Only x is set. Engine.Frame clears both key sets after the next frame, so a tap is
			// seen by exactly one frame, both as GetKeyDown and as GetKey.
			Input.mousePosition = new Vector3 (float.Parse (words [1]), 0, 0);
			Input.down.Add (KeyCode.Mouse0);
			Input.held.Add (KeyCode.Mouse0);
			break;
		case "key":
			// Adds to held only, so GetKeyDown never sees it. It lasts one frame, like a tap.
			Input.held.Add (System.Enum.Parse<KeyCode> (words [1]));
			break;
		case "send":
			Send (words [1], words [2], words.Length > 3 ? words [3] : null);
			break;
		case "show":
			// With no name, every root object and its subtree is listed, using a snapshot of the
			// roots. With a name, only that object's subtree is listed, and a name that is not
			// found prints one "no active object" line.
			if (words.Length == 1)
				foreach (var go in Engine.objects.Where (o => o.transform.parent == null).ToList ())
					Show (go.transform, "");
			else if (Active (words [1]) != null)
				Show (Active (words [1]).transform, "");
			// OnGUI is broadcast on every show, even when nothing was listed, so any text scripts
			// draw with GUI.Label is printed after the listing.
			Engine.Broadcast ("OnGUI");
			break;
		default:
			System.Console.WriteLine ("the commands are frames N, tap X, key NAME, send OBJECT MESSAGE [OTHER], show [OBJECT]");
			break;
		}
	}

	static GameObject Active (string name)
	{
		GameObject go = GameObject.Find (name);
		// Find only sees live, active objects, so prefabs and anything deactivated come back null
		// here. Every caller checks for null.
		if (go == null)
			System.Console.WriteLine ("no active object " + name);
		return go;
	}

	// What the engine or NGUI would send: OTHER's collider goes with a trigger or a collision.
	static void Send (string target, string message, string other)
	{
		GameObject receiver = Active (target);
		GameObject sender = other == null ? null : Active (other);
		// Gives up when the target is not found, or when OTHER was named but not found. With no
		// OTHER, the message is sent with null.
		if (receiver == null || other != null && sender == null)
			return;
		// The value is OTHER's first Collider, or null if OTHER has none.
		object value = sender == null ? null : sender.GetComponent<Collider> ();
		// Collision messages get the collider wrapped in a Collision, while any other message gets
		// the bare collider. For example, "send ragdoll OnCollisionEnter Wall" passes a Collision
		// whose collider belongs to Wall.
		if (message.StartsWith ("OnCollision"))
			value = new Collision { collider = (Collider)value };
		// SendMessage does nothing on an inactive receiver. Call passes the value only to a method
		// that declares a parameter.
		receiver.SendMessage (message, value);
	}

	static void Show (Transform t, string indent)
	{
		// An inactive object is skipped together with its whole subtree.
		if (!t.gameObject.activeInHierarchy)
			return;
		string line = indent + t.name + " at " + t.position + " scale " + t.localScale + " rotation " + t.eulerAngles;
		Renderer renderer = t.GetComponent<Renderer> ();
		if (renderer != null)
			line += renderer.material.mainTexture != null ? " texture of " + ((Texture2D)renderer.material.mainTexture).bytes.Length + " bytes" : " colour " + renderer.material.color;
		if (t.gameObject.camera != null)
			line += " background " + t.gameObject.camera.backgroundColor;
		System.Console.WriteLine (line);
		foreach (var script in t.gameObject.GetComponents<MonoBehaviour> ())
			System.Console.WriteLine (indent + "  " + script.GetType ().Name + ":" + string.Concat (script.GetType ().GetFields ().Select (f => " " + f.Name + "=" + Text (f.GetValue (script)))));
		foreach (Transform child in t)
			Show (child, indent + "  ");
	}

	static string Text (object value)
	{
		// Engine objects print by name, so references such as prefabs read as "cube" rather than
		// as a type name.
		if (value is Object)
			return ((Object)value).name;
		// Arrays and lists print as a count; a three-element array shows as "3 items".
		if (value is ICollection)
			return ((ICollection)value).Count + " items";
		return value == null ? "null" : value.ToString ();
	}

	static GameObject Child (string name, GameObject parent)
	{
		GameObject go = new GameObject (name);
		// The parent setter keeps the world position. A new object sits at the origin, so its
		// local position becomes minus the parent's position. That is zero here, because every
		// parent used is still at the origin when its children are added.
		go.transform.parent = parent == null ? null : parent.transform;
		return go;
	}

	static GameObject Prefab (string name, string colourKey, bool trigger = false)
	{
		// The GameObject constructor registered it as live. Engine.Prefab removes it again, so it
		// gets no messages until Instantiate clones it back in.
		GameObject go = Engine.Prefab (new GameObject (name));
		go.AddComponent<Renderer> ();
		go.AddComponent<Collider> ().isTrigger = trigger;
		// Instantiate copies components memberwise, so each clone takes whatever key the prefab
		// holds at the moment of cloning.
		go.AddComponent<ColorTool> ().key = colourKey;
		return go;
	}

	static UIButton Button (string name, GameObject parent)
	{
		return Child (name, parent).AddComponent<UIButton> ();
	}

	static void Maze ()
	{
		GameObject level = new GameObject ("Level");
		GenrateLevelScript generator = level.AddComponent<GenrateLevelScript> ();
		RenderLevelScript render = level.AddComponent<RenderLevelScript> ();
		Child ("Map3d", level);
		render.cube_prefab = Prefab ("cube", "wall");
		render.plane_prefab = Prefab ("plane", "floor");
		render.planeTop_prefab = Prefab ("planeTop", "top");
		render.finish_prefab = Prefab ("Finish", "exit", true);
		render.bonus_prefab = Prefab ("bonus", "bonus", true);
		// The script is on the prefab, so every bonus clone carries its own copy.
		render.bonus_prefab.AddComponent<BonusRotationScript> ();

		GameObject player = new GameObject ("Player");
		render.player = player.transform;
		GameObject camera = Child ("Camera", player);
		// As a child, the camera keeps this 20-unit offset above the player wherever the player
		// moves.
		camera.transform.localPosition = new Vector3 (0, 20, 0);
		camera.AddComponent<Camera> ();
		camera.AddComponent<CameraTool> ().key = "background";
		GameObject body = Child ("Body", player);
		body.AddComponent<Collider> ();
		body.AddComponent<Help> ().enabled = false;
		PlayerScript script = body.AddComponent<PlayerScript> ();
		script.genLevel = generator;

		GameObject bar = Child ("ProgressBar", new GameObject ("Progress"));
		script.pg = bar.AddComponent<MyProgressBarScript> ();
		script.pg.progress = bar.AddComponent<UISprite> ();
		script.pg.progress.width = 300;

		GameObject menu = new GameObject ("Menu");
		script.menu = menu.AddComponent<MenuScript> ();
		script.menu.start = Button ("Start", menu);
		script.menu.resume = Button ("Resume", menu);
		script.menu.again = Button ("Again", menu);
		script.menu.exit = Button ("Exit", menu);

		script.controllers = new GameObject ("Controllers");
		script.controllers.AddComponent<ControllerScript> ().player = body.transform;
		script.controllers.AddComponent<SetJoystickSizeScript> ();
	}

	static void CubeClimb ()
	{
		GameObject ragdoll = new GameObject ("ragdoll");
		ragdoll.AddComponent<Cube> ().jumpVelocity = new Vector3 (2, 8, 0);
		// The engine loop applies gravity to this body every frame.
		ragdoll.AddComponent<Rigidbody> ();
		ragdoll.AddComponent<Collider> ();
		// Collisions sent with Wall as OTHER carry this collider and its "Wall" tag.
		new GameObject ("Wall") { tag = "Wall" }.AddComponent<Collider> ();

		GameObject obstacle = Engine.Prefab (new GameObject ("SmallObstacle"));
		obstacle.AddComponent<Renderer> ();
		obstacle.AddComponent<Collider> ();
		obstacle.AddComponent<SmallObstacle> ();
		GameObject spawner = new GameObject ("SmallObstacleController");
		// Obstacles parented to the spawner take their local positions relative to this point.
		spawner.transform.position = new Vector3 (0, 10, 0);
		spawner.AddComponent<SmallObstacleController> ().prefab = obstacle;

		ObstacleController bars = new GameObject ("ObstacleController").AddComponent<ObstacleController> ();
		bars.left = Child ("left", bars.gameObject).transform;
		bars.right = Child ("right", bars.gameObject).transform;
		bars.minSize = 1;
		bars.maxSize = 5;
		bars.minDistance = 4;
		bars.minSpeed = 1;
		bars.maxSpeed = 3;

		// A root button; "send Start OnClick" raises GameStart for every subscriber.
		Button ("Start", null).onClick.Add (new EventDelegate (GameEventManager.TriggerGameStart));
	}

	// download PICTURE_URL URL NAME [URL NAME ...]
	static void Download (string[] args)
	{
		GameObject picture = new GameObject ("TextureOwner");
		picture.AddComponent<Renderer> ();
		picture.AddComponent<TextureOwner> ().url = args [1];
		List<fileToDownloud> mas = new List<fileToDownloud> ();
		// Arguments after the picture URL are read in URL/name pairs. With ["download", P, U1, N1,
		// U2], the loop adds (U1, N1), then stops at i = 4 because 5 < 5 is false, so a trailing
		// URL without a name is dropped.
		for (int i = 2; i + 1 < args.Length; i += 2)
			mas.Add (new fileToDownloud { url = args [i], filename = args [i + 1] });
		new GameObject ("Downlouder").AddComponent<Downlouder> ().mas = mas.ToArray ();
	}
}
