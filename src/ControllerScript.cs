using UnityEngine;

/// <summary>
/// Only holds a player reference; it has no behaviour.
/// </summary>
public class ControllerScript : MonoBehaviour
{

	public Transform player;

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
