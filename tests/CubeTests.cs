/*
 * Drives the cube climb with command strings and checks the ragdoll's jump, score and fall, the
 * best score kept in PlayerPrefs across loads, the spin and drift of the small obstacles as the
 * score rises, and the bars' width limits.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class CubeTests
{
	[Fact]
	public void RagdollJumpsOnTapScoresByHeightAndFallsOnANonWallHit ()
	{
		Play.Scene ("cube", "tap 400", "frames 1");
		Rigidbody body = Play.Find<Rigidbody> ("ragdoll");
		Cube cube = Play.Find<Cube> ("ragdoll");
		// Before Start is clicked, a tap gives no jump, so one frame of gravity leaves the
		// velocity at -9.81 × 0.02 = -0.196.
		Assert.True (body.velocity.y < 0);

		Play.Run ("send Start OnClick", "tap 400", "frames 2");
		Assert.Equal (2, body.velocity.x);
		int highest = 0;
		for (int i = 0; i < 100; i++) {
			Play.Run ("frames 1");
			// The expected score is the highest whole y reached plus 12.
			highest = System.Math.Max (highest, (int)body.transform.localPosition.y + 12);
		}
		Assert.True (body.velocity.y < 0);
		Assert.Equal (highest, cube.scores);

		// A tap at x 100 reverses the sideways velocity to -2, and hitting the Wall does not
		// change it.
		Play.Run ("tap 100", "frames 2", "send ragdoll OnCollisionEnter Wall");
		Assert.Equal (-2, body.velocity.x);
		// After the ragdoll hits an obstacle clone, a tap no longer changes x, which stays at -2.
		Play.Run ("send ragdoll OnCollisionEnter SmallObstacle(Clone)", "tap 400", "frames 2");
		Assert.Equal (-2, body.velocity.x);
	}

	[Fact]
	public void BestScoreIsKeptAcrossStarts ()
	{
		// A fresh temporary folder keeps PlayerPrefs from earlier runs out of this test.
		Application.persistentDataPath = Directory.CreateTempSubdirectory ("game-tests").FullName;
		// Going out of view ends the round, and the next load must read this score back as
		// best_scores.
		Play.Scene ("cube", "send Start OnClick", "tap 400", "frames 50", "send ragdoll OnBecameInvisible");
		int scores = Play.Find<Cube> ("ragdoll").scores;
		Assert.True (scores > 12);
		Play.Scene ("cube");
		Assert.Equal (scores, Play.Find<Cube> ("ragdoll").best_scores);
	}

	static void ClimbPast (int score)
	{
		// Taps every 30 frames; this loops forever if the score stops rising.
		while (Play.Find<Cube> ("ragdoll").scores <= score)
			Play.Run ("tap 300", "frames 30");
	}

	[Fact]
	public void ObstaclesSpawnThenSpinPast50AndDriftPast100 ()
	{
		Play.Scene ("cube", "send Start OnClick", "frames 10");
		// Enumerating a Transform yields its children, so this collects the clones parented to the
		// spawner.
		List<Transform> spawned = GameObject.Find ("SmallObstacleController").transform.Cast<Transform> ().ToList ();
		Assert.Equal (new [] { "SmallObstacle(Clone)", "SmallObstacle(Clone)" }, spawned.Select (t => t.name));
		Transform obstacle = spawned [0];
		Vector3 spot = obstacle.localPosition;
		Assert.InRange (spot.x, -3, 3);
		Assert.InRange (spot.y, 0, 6);
		Assert.Equal (Vector3.zero, obstacle.eulerAngles);

		ClimbPast (50);
		Assert.True (obstacle.eulerAngles.z > 0);
		// After the spin starts, the obstacle's position must still be unchanged.
		Assert.Equal (spot, obstacle.localPosition);

		ClimbPast (100);
		Play.Run ("frames 10");
		Assert.NotEqual (spot.x, obstacle.localPosition.x);
		Assert.Equal (spot.y, obstacle.localPosition.y);
		// The drift turns back every 5 units.
		Play.Run ("frames 1200");
		Assert.InRange (obstacle.localPosition.x, spot.x - 5.02f, spot.x + 5.02f);
	}

	[Fact]
	public void BarsWidenAndNarrowBetweenMinSizeAndMinDistance ()
	{
		Play.Scene ("cube");
		ObstacleController bars = Play.Find<ObstacleController> ("ObstacleController");
		float previous = bars.left.localScale.x;
		int turns = 0, direction = 1;
		for (int i = 0; i < 1000; i++) {
			Play.Run ("frames 1");
			float left = bars.left.localScale.x, right = bars.right.localScale.x;
			Assert.True (left >= bars.minSize && right >= bars.minSize);
			// The gap starts at 12 between bars of width 1, and shrinks as they widen.
			Assert.True (12 - (left - 1) - (right - 1) >= bars.minDistance - 0.001f);
			// A turn counts when the width moves against the current direction; an unchanged width
			// (sign 0) never counts. For example, previous 2, left 1.9 and direction 1 give sign
			// -1, so direction becomes -1 and turns becomes 1.
			if (System.Math.Sign (left - previous) == -direction) {
				direction = -direction;
				turns++;
			}
			previous = left;
		}
		Assert.True (turns >= 2);
	}
}
