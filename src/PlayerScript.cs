/*
 * Runs the level mode's state machine. Start wires the menu buttons and the bar's timeout to
 * handlers, and Update applies each state's controls, bar and menu every frame. Triggers either
 * finish the level or collect bonuses, and StartGame regenerates the level through
 * GenrateLevelScript and refills the bar.
 */
using UnityEngine;

public class PlayerScript : MonoBehaviour
{
	public GenrateLevelScript genLevel;
	public MyProgressBarScript pg;
	public MenuScript menu;
	public GameObject controllers;

	Vector3 finishPoint;
	States state;

	public EventDelegate bannerDelegate;

	enum States
	{
		pause,
		played,
		finish,
		start
	}

	void EscapeFromGame ()
	{
		Application.Quit ();
	}

	void StartGame ()
	{
		// Calling Start directly rebuilds the map and clears the previous level's 3D objects.
		genLevel.Start ();
		state = States.played;
		pg.Reset ();
		Help help = gameObject.GetComponent<Help> ();
		help.enabled = true;
	}

	void RestartGame ()
	{
		StartGame ();
	}

	void ResumeGame ()
	{
		state = States.played;
	}

	// Use this for initialization
	void Start ()
	{
		state = States.start;
		pg.endOfTime = new EventDelegate (OnEndGame);

		bannerDelegate = new EventDelegate (ShowBanner);
		menu.exit.onClick.Add (new EventDelegate (EscapeFromGame));
		menu.start.onClick.Add (new EventDelegate (StartGame));
		menu.again.onClick.Add (new EventDelegate (RestartGame));
		menu.resume.onClick.Add (new EventDelegate (ResumeGame));
	}

	void ShowBanner ()
	{
		OSHookBridge.ShowFullScreenBanner ();
	}

	#region Update
	void Update ()
	{
		switch (state) {
		case States.finish:
			// finishPoint is applied again every frame, so the player is held at the portal or
			// where time ran out.
			StayOnPortal ();
			DisableMove ();
			pg.isActive = false;
			menu.gameObject.SetActive (true);
			menu.isPause = false;
			break;
		case States.pause:
			DisableMove ();
			pg.isActive = false;
			menu.gameObject.SetActive (true);
			menu.isPause = true;
			break;
		case States.played:
			EnableMove ();
			pg.isActive = true;
			menu.gameObject.SetActive (false);
			// Escape only moves to pause; leaving pause goes through the resume button.
			if (Input.GetKey (KeyCode.Escape)) {
				state = States.pause;
			}
			break;
		case States.start:
			// The player stays on the start screen until GenrateLevelScript reports the level
			// built.
			if (genLevel.isComplete) {
				DisableMove ();
				finishPoint = transform.position;
				pg.isActive = false;
				menu.gameObject.SetActive (true);
				menu.isPause = false;
			}
			break;

		}

	}
	#endregion

	void OnEndGame ()
	{
		finishPoint = transform.position;
		state = States.finish;
		bannerDelegate.Execute ();
	}

	#region Player
	void EnableMove ()
	{
		controllers.SetActive (true);
	}

	void DisableMove ()
	{
		controllers.SetActive (false);
	}

	void StayOnPortal ()
	{
		transform.position = finishPoint;
	}
	#endregion

	void OnTriggerEnter (Collider otherCollider)
	{
		// The finish is recognised by its spawned instance name; any other trigger counts as a
		// bonus, which is destroyed, and the bar adds its bonus on its next frame.
		if (otherCollider.name == "Finish(Clone)") {
			state = States.finish;
			otherCollider.isTrigger = false;
			finishPoint = new Vector3 (otherCollider.transform.position.x, transform.position.y, otherCollider.transform.position.z);
			bannerDelegate.Execute ();

		} else {
			Destroy (otherCollider.gameObject);
			pg.getBonus = true;
		}
	}
}
