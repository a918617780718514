using UnityEngine;

/// <summary>
/// It has no behaviour.
/// </summary>
public class CameraTextureTool : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
