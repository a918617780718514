/*
 * Moves two side pieces, left and right, by scaling them on x. Both share current_distance, the
 * gap that starts at 12 and shrinks as the pieces grow.
 */
using UnityEngine;

public class ObstacleController : MonoBehaviour
{
	private const float maxDistance = 12f;

	public float minSize;
	public float maxSize;
	public float minDistance;
	public float minSpeed;
	public float maxSpeed;

	public Transform left;
	public Transform right;

	private float lspeed;
	private float rspeed;
	private float ldirection;
	private float rdirection;

	private float current_distance;



	// Use this for initialization
	void Start ()
	{
		current_distance = maxDistance;
		lspeed = Random.Range (minSpeed, maxSpeed);
		rspeed = Random.Range (minSpeed, maxSpeed);
		ldirection = 1f;
		rdirection = 1f;

	}

	void Update ()
	{
		ChangeWidth (left, lspeed * Time.deltaTime, ref ldirection);
		ChangeWidth (right, rspeed * Time.deltaTime, ref rdirection);
	}

	/// <summary>
	/// When a step would push the gap below minDistance or the piece's x scale below minSize, that
	/// piece reverses instead of moving and both speeds are redrawn; otherwise the gap shrinks by
	/// exactly what the piece grows.
	/// </summary>
	void ChangeWidth (Transform obj, float delta, ref float direction)
	{
		if (current_distance - delta * direction < minDistance || obj.localScale.x + delta * direction < minSize) {
			lspeed = Random.Range (minSpeed, maxSpeed);
			rspeed = Random.Range (minSpeed, maxSpeed);
			direction *= -1;
		} else {
			current_distance -= delta * direction;
			obj.localScale = new Vector3 (obj.localScale.x + delta * direction, obj.localScale.y, obj.localScale.z);
		}
	}


}
