using UnityEngine;

/// <summary>
/// Spawns count copies of the prefab under this object when the scene starts.
/// </summary>
public class SmallObstacleController : MonoBehaviour
{
	public GameObject prefab;
	private int count = 2;

	// Use this for initialization
	void Start ()
	{
		SetObstacles ();
	}

	// Update is called once per frame
	void Update ()
	{

	}

	public void SetObstacles ()
	{
		for (int i = 0; i < count; i++) {
			GameObject obstacle = Instantiate (prefab) as GameObject;
			// Parenting makes each obstacle's random localPosition relative to this controller.
			obstacle.transform.parent = this.transform;
		}
	}
}
