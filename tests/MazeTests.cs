/*
 * Drives the maze scene through Play, which loads a scene and feeds it clicks, keys and frame
 * counts, then checks the map, the rendered objects, the progress bar and the menu. The map is a
 * flat list of rows 20 cells wide: 0 marks a cube, 10 the start the body stands on, and 200 a
 * bonus.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class MazeTests
{
	/// <summary>
	/// Tests compare this list by reference, so a new list means the level was generated again.
	/// </summary>
	static List<int> Map ()
	{
		return Play.Find<GenrateLevelScript> ("Level").map;
	}

	/// <summary>
	/// The bar's width shows the time left, and 300 is full in these tests.
	/// </summary>
	static int Width ()
	{
		return Play.Find<UISprite> ("ProgressBar").width;
	}

	static int Count (string name)
	{
		return Engine.objects.Count (o => o.name == name);
	}

	static string Buttons ()
	{
		// Lists the visible buttons in a fixed order, for example "Start Exit" before a round.
		return string.Join (" ", new [] { "Start", "Resume", "Again", "Exit" }.Where (name => GameObject.Find (name) != null));
	}

	// The objects under Map3d are those of the map's cells, and the body stands on the start.
	static void AssertRendered (List<int> map)
	{
		Assert.Equal (map.Count (cell => cell == 0), Count ("cube(Clone)"));
		Assert.Equal (map.Count (cell => cell == 200), Count ("bonus(Clone)"));
		Assert.Equal (1, Count ("Finish(Clone)"));
		Assert.Equal (1, Count ("plane(Clone)"));
		Assert.Equal (1, Count ("planeTop(Clone)"));
		// Map3d holds one child for each 0 cell and each cell of 100 or more, plus 2 for the
		// planes: 50 cubes, 1 exit and 3 bonuses give 56.
		Assert.Equal (map.Count (cell => cell == 0 || cell >= 100) + 2, GameObject.Find ("Map3d").transform.Cast<Transform> ().Count ());
		int start = map.IndexOf (10);
		// The cell index becomes a position: index 45 gives x 5 + 0.5 and z 2 + 0.5.
		Assert.Equal (new Vector3 (start % 20 + 0.5f, 0, start / 20 + 0.5f), GameObject.Find ("Body").transform.position);
	}

	[Fact]
	public void LevelHasOneStartAndOneExitAndEveryCellReachable ()
	{
		Play.Scene ("maze");
		List<int> map = Map ();
		Assert.Single (map, cell => cell == 10);
		Assert.Single (map, cell => cell == 100);
		HashSet<int> reached = new HashSet<int> { map.IndexOf (10) };
		Queue<int> queue = new Queue<int> (reached);
		while (queue.Count > 0) {
			int cell = queue.Dequeue ();
			// Neighbours are one cell to each side and one row of 20 up or down. Add returns false
			// for a cell already reached, so no cell is queued twice.
			foreach (int next in new [] { cell - 1, cell + 1, cell - 20, cell + 20 })
				if (next >= 0 && next < map.Count && map [next] != 0 && reached.Add (next))
					queue.Enqueue (next);
		}
		// Every cell that is not a cube must be reachable from the start.
		Assert.Equal (map.Count (cell => cell != 0), reached.Count);
		AssertRendered (map);
	}

	[Fact]
	public void RoundStartsPausesResumesRestartsAndFinishesAtTheExit ()
	{
		Play.Scene ("maze");
		List<int> first = Map ();
		Play.Run ("send Start OnClick", "frames 100");
		// Starting a round builds a new map.
		Assert.NotSame (first, Map ());
		AssertRendered (Map ());
		Assert.True (Width () < 300);

		Play.Run ("key Escape", "frames 3");
		int paused = Width ();
		// While paused, the progress is hidden at scale zero and the width stays frozen.
		Assert.Equal (Vector3.zero, GameObject.Find ("Progress").transform.localScale);
		Play.Run ("frames 100");
		Assert.Equal (paused, Width ());
		Play.Run ("send Resume OnClick", "frames 100");
		Assert.True (Width () < paused);

		List<int> second = Map ();
		Play.Run ("key Escape", "frames 3", "send Again OnClick", "frames 1");
		Assert.NotSame (second, Map ());
		AssertRendered (Map ());
		Assert.Equal (300, Width ());

		Vector3 exit = GameObject.Find ("Finish(Clone)").transform.position;
		Assert.Contains ("full-screen banner shown", Play.Run ("send Body OnTriggerEnter Finish(Clone)", "frames 100"));
		Assert.Equal (exit, GameObject.Find ("Body").transform.position);
		Assert.Equal (300, Width ());
	}

	[Fact]
	public void BonusIsTakenAndRefillsAThirdNeverPastTheStart ()
	{
		// 3000 frames drain the bar so the +100 of one bonus still fits. The second bonus stops at
		// 300.
		Play.Scene ("maze", "send Start OnClick", "frames 3000");
		int low = Width ();
		int bonuses = Count ("bonus(Clone)");
		Play.Run ("send Body OnTriggerEnter bonus(Clone)", "frames 1");
		Assert.Equal (low + 100, Width ());
		Assert.Equal (bonuses - 1, Count ("bonus(Clone)"));
		Play.Run ("send Body OnTriggerEnter bonus(Clone)", "frames 1");
		Assert.Equal (300, Width ());
	}

	[Fact]
	public void TimerRunsDownAndEndsTheRound ()
	{
		// 7500 frames empty the bar, which ends the round with the banner and brings back the
		// start menu.
		string output = Play.Scene ("maze", "send Start OnClick", "frames 7500");
		Assert.InRange (Width (), 0, 10);
		Assert.Equal ("full-screen banner shown", output.Trim ());
		Assert.Equal ("Start Exit", Buttons ());
	}

	[Fact]
	public void MenuShowsTheButtonsOfEachState ()
	{
		Play.Scene ("maze");
		Assert.Equal ("Start Exit", Buttons ());
		Play.Run ("send Start OnClick", "frames 3");
		Assert.Equal ("", Buttons ());
		Play.Run ("key Escape", "frames 3");
		Assert.Equal ("Resume Again Exit", Buttons ());
		Assert.Contains ("no active object Start", Play.Run ("send Start OnClick"));
		Play.Run ("send Exit OnClick");
		Assert.True (Engine.quit);
	}

	[Fact]
	public void BonusTumblesUpTo2DegreesAnAxisAFrame ()
	{
		Play.Scene ("maze");
		Transform bonus = GameObject.Find ("bonus(Clone)").transform;
		Vector3 before = bonus.eulerAngles;
		Play.Run ("frames 1");
		Vector3 turn = bonus.eulerAngles - before;
		Assert.True (turn.x + turn.y + turn.z > 0);
		// Each axis turns by 0 to 2 degrees, and 2.001 allows for float error.
		Assert.All (new [] { turn.x, turn.y, turn.z }, angle => Assert.InRange (angle, 0, 2.001f));
	}
}
