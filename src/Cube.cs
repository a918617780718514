/*
 * Drives the jumping body in a tap game. GameEventManager start and over events switch play on and
 * off, Update raises the score to the body's height plus 12 and records taps, and FixedUpdate
 * turns each tap into a jump of the "ragdoll" rigidbody. Any non-wall hit or leaving view ends the
 * game, which may store a new best in PlayerPrefs.
 */
using UnityEngine;

public class Cube : MonoBehaviour
{

	public Vector3 jumpVelocity;
	public int scores;
	public int best_scores;
	bool isGamePlayed;
	bool tapped;

	private Vector3 pos = new Vector3 (0, 1, 0);
	private Rigidbody myRigidbody;

	void Start ()
	{
		GameEventManager.GameStart += HandleGameStart;
		GameEventManager.GameOver += HandleGameOver;

		scores = 0;

		myRigidbody = GameObject.Find ("ragdoll").GetComponent<Rigidbody> ();
		if (PlayerPrefs.HasKey ("hight_score_cube")) {
			best_scores = PlayerPrefs.GetInt ("hight_score_cube");
		} else {
			best_scores = 0;
		}

	}

	void HandleGameOver ()
	{
		isGamePlayed = false;

		if (scores > best_scores) {
			best_scores = scores;
			PlayerPrefs.SetInt ("hight_score_cube", scores);
		}
	}

	void HandleGameStart ()
	{
		isGamePlayed = true;
	}

	void Update ()
	{
		if (!isGamePlayed) {
			return;
		}

		if (scores < 0)
			scores = 0;

		if (scores < (int)transform.localPosition.y + 12)
			scores = (int)transform.localPosition.y + 12;

		// A tap is caught here, every frame, and used at the next physics step.
		if (Input.GetKeyDown (KeyCode.Mouse0))
			tapped = true;
	}

	void FixedUpdate ()
	{
		if (!isGamePlayed) {
			return;
		}

		if (tapped) {
			tapped = false;
			Vector3 velocityForJump = jumpVelocity;
			// A tap on the left half of the screen negates the jump's x, so the body jumps toward
			// the tapped side.
			velocityForJump.x *= Input.mousePosition.x < Screen.width / 2 ? -1 : 1;
			// Zeroing velocity first makes every jump the same size whatever the current fall
			// speed.
			myRigidbody.velocity = Vector3.zero;
			myRigidbody.AddForceAtPosition (velocityForJump, pos, ForceMode.VelocityChange);
		}
	}

	void OnCollisionEnter (Collision c)
	{
		if (c.collider.gameObject.tag == "Wall")
			return;
		
		GameEventManager.TriggerGameOver ();
	}

	void OnBecameInvisible ()
	{		
		enabled = false;
		GameEventManager.TriggerGameOver ();


	}
}
