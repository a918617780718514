/*
 * Shows the buttons that fit the current mode every frame: with isPause set by PlayerScript,
 * resume and again appear and start hides; otherwise only start and exit show.
 */
using UnityEngine;

public class MenuScript : MonoBehaviour
{

	public UIButton start;
	public UIButton resume;
	public UIButton again;
	public UIButton exit;
	public bool isPause;

	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (isPause) {
			resume.gameObject.SetActive (true);
			again.gameObject.SetActive (true);
			start.gameObject.SetActive (false);
			exit.gameObject.SetActive (true);
		} else {
			resume.gameObject.SetActive (false);
			again.gameObject.SetActive (false);
			start.gameObject.SetActive (true);
			exit.gameObject.SetActive (true);
		}
	}
}
