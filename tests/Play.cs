using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine's state is static, as in the real engine: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Loads a scene and types commands as the start does, and gives back what was printed.
static class Play
{
	static Play ()
	{
		Application.persistentDataPath = Directory.CreateTempSubdirectory ("game-tests").FullName;
	}

	public static string Scene (string[] args, params string[] commands)
	{
		// Each test plays as a fresh start would: no handlers left from an earlier scene.
		foreach (string name in new [] { "GameStart", "GameOver" })
			typeof (GameEventManager).GetField (name, BindingFlags.Static | BindingFlags.NonPublic).SetValue (null, null);
		return Printed (() => Scenes.Load (args), commands);
	}

	public static string Scene (string scene, params string[] commands)
	{
		return Scene (new [] { scene }, commands);
	}

	public static string Run (params string[] commands)
	{
		return Printed (() => { }, commands);
	}

	static string Printed (System.Action load, string[] commands)
	{
		TextWriter console = System.Console.Out;
		StringWriter output = new StringWriter ();
		System.Console.SetOut (output);
		try {
			load ();
			foreach (string command in commands)
				Scenes.Command (command);
		} finally {
			System.Console.SetOut (console);
		}
		return output.ToString ();
	}

	public static T Find<T> (string name) where T : Component
	{
		return GameObject.Find (name).GetComponent<T> ();
	}
}
