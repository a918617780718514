// Plain stand-in of the native ad bridge (no ads): says in one line that the banner was shown.
public static class OSHookBridge
{
	public static void ShowFullScreenBanner ()
	{
		System.Console.WriteLine ("full-screen banner shown");
	}
}
