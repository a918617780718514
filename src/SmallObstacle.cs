using UnityEngine;

/// <summary>
/// An obstacle placed at a random spot that starts spinning once the score reaches 50 and drifting
/// sideways, 5 units each way, once it reaches 100.
/// </summary>
public class SmallObstacle : MonoBehaviour
{
	float miny;
	float minx = -3f;
	float maxx = 3f;
	float maxy = 6f;
	float min_rotation = 1f;
	float max_rotation = 5f;
	float rotation = 1f;

	private float speed = 0.01f;
	private int direction = 1;
	float translation;

	Cube CubeScript;
	// Use this for initialization
	void Start ()
	{

		transform.localPosition = new Vector3 (Random.Range (minx, maxx), Random.Range (miny, maxy), 0);
		CubeScript = GameObject.Find ("ragdoll").GetComponent<Cube> ();
	}

	void Update ()
	{
		if (CubeScript.scores >= 50) {
			if (CubeScript.scores == 50) {
				rotation = Random.Range (min_rotation, max_rotation);
			}
			transform.Rotate (0, 0, rotation);
		}

		if (CubeScript.scores >= 100) {
			if (CubeScript.scores == 100) {
				direction = Random.Range (0, 2) == 0 ? 1 : -1;
			}
			if (Mathf.Abs (translation) >= 5f) {
				translation = 0f;
				direction *= -1;
			}
			// Drift is speed (0.01) units per frame, so it depends on frame rate rather than time.
			transform.Translate (direction * speed, 0, 0); 
			translation += direction * speed;
		}
	}
}
