/// <summary>
/// Raises the cube climb's round events to whoever subscribed.
/// </summary>
public static class GameEventManager
{
	public delegate void GameEvent ();

	public static event GameEvent GameStart;
	public static event GameEvent GameOver;

	public static void TriggerGameStart ()
	{
		if (GameStart != null)
			GameStart ();
	}

	public static void TriggerGameOver ()
	{
		if (GameOver != null)
			GameOver ();
	}
}
