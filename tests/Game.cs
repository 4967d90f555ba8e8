using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Drives the example's own scenes the way its host does.
static class Game {

	// Starts the game and clicks Play; the enemy spawner sends its first minion on that frame.
	public static EnemyMinionMovement Play () {
		Program.Start ();
		Program.Execute ("click Play");
		return All<EnemyMinionMovement> () [0];
	}

	public static void Run (params string[] commands) {
		Array.ForEach (commands, Program.Execute);
	}

	public static T[] All<T> () where T : Component {
		return UnityEngine.Object.FindObjectsOfType<T> ();
	}

	public static void HideSpawner () {
		GameObject.Find ("Enemy Spawner").SetActive (false);
	}

	public static void WaitFor (Func<bool> done) {
		for (int frame = 0; frame < 1000 && !done (); frame++) {
			Program.Execute ("wait 0.02");
		}
		Assert.True (done ());
	}

	public static float X (Component c) {
		return c.transform.position.x;
	}

	public static void MoveTo (Component c, float x) {
		c.transform.position = new Vector3 (x, c.transform.position.y, 0);
	}

	// Which of the animator flags Walk, Attack and Idle are on.
	public static string Flags (Component c) {
		Animator anim = c.GetComponent<Animator> ();
		return (anim.GetBool ("Walk") ? "Walk" : "") + (anim.GetBool ("Attack") ? "Attack" : "") + (anim.GetBool ("Idle") ? "Idle" : "");
	}
}
