using UnityEngine;

/// <summary>
/// Sets this camera's background from the settings colour stored under key.
/// </summary>
public class CameraTool : MonoBehaviour
{
	public string key;

	// Use this for initialization
	void Start ()
	{
		gameObject.camera.backgroundColor = ColorTool.getColor (key);

	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
