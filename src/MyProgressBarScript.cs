/*
 * Runs a countdown bar. About every second the sprite shrinks by one step, a bonus flag adds a
 * third of the start width capped at full, and at 10 pixels or less endOfTime fires.
 */
using UnityEngine;

public class MyProgressBarScript : MonoBehaviour
{

	public UISprite progress;
	float waitSec;
	int dprogress;
	int bonus;
	int startwidth;
	public bool getBonus;
	public EventDelegate endOfTime;

	float maxTime = 30;

	public bool isActive = true;


	// Use this for initialization
	void Start ()
	{
		// With a 300-pixel sprite the step is 300/30/5 = 2, so the bar empties in about 150
		// seconds.
		dprogress = progress.width / (int)maxTime / 5;
		bonus = progress.width / 3;
		startwidth = progress.width;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (isActive) {
			transform.parent.localScale = new Vector3 (1f, 1f, 1f);
			waitSec += Time.deltaTime;

			if (getBonus) {
				progress.width += bonus;
				getBonus = false;
				if (progress.width > startwidth) {
					progress.width = startwidth;
				}
			}
		
			if (waitSec >= 1) {
				waitSec = 0;
				if (progress.width < dprogress) {
					progress.width = 0;
				} else {
					progress.width -= dprogress;
				}
			}
			if (progress.width <= 10) {
				endOfTime.Execute ();
			}
		} else {
			transform.parent.localScale = new Vector3 (0f, 0f, 0f);
		}
	}

	public void Reset ()
	{
		progress.width = startwidth;
	}
}
