/*
 * Each test starts a game with Game.Play, drives it in 0.02 second waits, and checks spawn
 * positions, the cooldown label, enemy spawn gaps and what pausing freezes; the expected numbers
 * rest on that frame length.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SpawnTests {

	[Fact]
	public void SpawnPutsOnePlayerMinionAtTheFriendlyTowerThenCoolsDownForTwoSeconds () {
		Game.Play ();
		Program.Execute ("click Spawn");
		MinionSpawnerPlayer spawner = Game.All<MinionSpawnerPlayer> () [0];
		// 1.4, and the first frame's step
		Assert.Equal (1.44f, Game.X (Game.All<PlayerMinionMovement> ().Single ()), 3);
		// The 2 second cooldown less the first 0.02 second frame leaves 1.98.
		Assert.Equal (1.98f, float.Parse (spawner.coolDown.text), 3);
		Program.Execute ("wait 1");
		Assert.Equal (0.98f, float.Parse (spawner.coolDown.text), 3);
		Program.Execute ("click Spawn");
		// A click while the cooldown runs spawns nothing.
		Assert.Single (Game.All<PlayerMinionMovement> ());
		Program.Execute ("wait 1");
		Assert.Equal ("", spawner.coolDown.text);
		Program.Execute ("click Spawn");
		Assert.Equal (2, Game.All<PlayerMinionMovement> ().Length);
	}

	[Fact]
	public void TheEnemySpawnerSendsAMinionAtOnceThenOneEveryTwoAndAHalfToEightSeconds () {
		// 26.1, and the first frame's step
		Assert.Equal (26.06f, Game.X (Game.Play ()), 3);
		float last = Time.time;
		// 1500 frames of 0.02 seconds watch 30 seconds of spawning.
		for (int frame = 0, count = 1; frame < 1500; frame++) {
			Program.Execute ("wait 0.02");
			if (Game.All<EnemyMinionMovement> ().Length > count) {
				count++;
				// within a frame of the time drawn
				Assert.InRange (Time.time - last, 2.49f, 8.03f);
				last = Time.time;
			}
		}
		// The first minion comes at once, so 30 seconds hold between 1 + 30/8 rounded down, or 4
		// minions, and 1 + 30/2.5, or 13.
		Assert.InRange (Game.All<EnemyMinionMovement> ().Length, 4, 13);
	}

	[Fact]
	public void PauseFreezesTheGameAndShowsThePauseItemsUntilResumed () {
		Game.Play ();
		Assert.Empty (GameObject.FindGameObjectsWithTag ("ShowOnPause"));
		Program.Execute ("click Spawn");
		Transform minion = Game.All<PlayerMinionMovement> () [0].transform;
		Text coolDown = Game.All<MinionSpawnerPlayer> () [0].coolDown;
		GameObject resumeButton = null;
		// Pausing is tried both by the p key and by the Pause and Resume buttons.
		foreach ((string pause, string resume) in new[] { ("key p", "key p"), ("click Pause", "click Resume") }) {
			Program.Execute (pause);
			// Resume is found while it is shown, for the last check below.
			resumeButton = GameObject.Find ("Resume");
			float x = Game.X (minion);
			string left = coolDown.text;
			Program.Execute ("wait 1");
			Assert.Equal (0, Time.timeScale);
			Assert.Equal (x, Game.X (minion));
			Assert.Equal (left, coolDown.text);
			Assert.Equal (3, GameObject.FindGameObjectsWithTag ("ShowOnPause").Length);
			Assert.NotNull (GameObject.Find ("Main Menu"));
			Game.Run (resume, "wait 1");
			Assert.Equal (1, Time.timeScale);
			Assert.Empty (GameObject.FindGameObjectsWithTag ("ShowOnPause"));
			// One running second after resuming moves the minion about 2 units, checked to one
			// decimal.
			Assert.Equal (x + 2, Game.X (minion), 1);
		}
		// Resume, shown while the game runs, changes nothing.
		resumeButton.SetActive (true);
		Program.Execute ("click Resume");
		Assert.Equal (1, Time.timeScale);
		Assert.True (resumeButton.activeSelf);
	}
}
