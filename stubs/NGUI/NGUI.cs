// Plain stand-in of the NGUI UI library (not the library): a button's click list, a sprite's
// width and the event delegate, with only the members the game's scripts and the start call.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour
{
	public List<EventDelegate> onClick = new List<EventDelegate> ();

	void OnClick ()
	{
		foreach (var handler in onClick.ToArray ())
			handler.Execute ();
	}
}

public class UISprite : MonoBehaviour
{
	public int width;
}

public class EventDelegate
{
	public delegate void Callback ();

	readonly Callback callback;

	public EventDelegate (Callback call)
	{
		callback = call;
	}

	public void Execute ()
	{
		callback ();
	}
}
