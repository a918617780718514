using UnityEngine;

/// <summary>
/// Tumbles the bonus by a random angle of up to 2 degrees per axis every frame.
/// </summary>
public class BonusRotationScript : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		transform.Rotate (new Vector3 (Random.Range (0f, 2f), Random.Range (0f, 2f), Random.Range (0f, 2f)));
	}
}
