/*
 * Drives the Game scene through Program.Execute and checks the fight rules by their outcomes:
 * minions walk toward the other side's tower, stop to attack the first minion or tower they meet,
 * and a second minion stops about two units behind the first and walks on once it is gone. Health
 * falls by ten every 0.8 s in a fight, towers regain one every two seconds, and units at zero are
 * removed. Timings count 0.02 s frames, 50 to a second.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BattleTests {

	[Fact]
	public void PlayerMinionsWalkRightFightWhatTheyMeetQueueAndWalkOn () {
		EnemyMinionMovement enemy = Game.Play ();
		Game.HideSpawner ();
		Game.Run ("click Spawn", "wait 1");
		PlayerMinionMovement first = Game.All<PlayerMinionMovement> ().Single ();
		Assert.Equal (3.44f, Game.X (first), 2);
		Assert.Equal ("Walk", Game.Flags (first));
		Game.MoveTo (enemy, 6);
		Game.Run ("wait 1", "click Spawn");
		PlayerMinionMovement second = Game.All<PlayerMinionMovement> () [1];
		AssertQueuesBehind (first, second, -1);
		// the fight ends with both minions gone
		Program.Execute ("wait 7");
		Assert.Empty (Game.All<EnemyMinionMovement> ());
		Assert.Single (Game.All<PlayerMinionMovement> ());
		Assert.Equal ("Walk", Game.Flags (second));
		Game.MoveTo (second, 25);
		Program.Execute ("wait 1");
		Assert.Equal ("Attack", Game.Flags (second));
		// The minion's 1-wide box meets the enemy tower's 2-wide one at 28 − 1.5 = 26.5.
		Assert.Equal (26.5f, Game.X (second), 1);
	}

	[Fact]
	public void EnemyMinionsWalkLeftFightWhatTheyMeetQueueAndWalkOn () {
		EnemyMinionMovement first = Game.Play ();
		Program.Execute ("wait 1");
		Assert.Equal (24.06f, Game.X (first), 2);
		Assert.Equal ("Walk", Game.Flags (first));
		Game.WaitFor (() => Game.All<EnemyMinionMovement> ().Length == 2);
		Game.HideSpawner ();
		EnemyMinionMovement second = Game.All<EnemyMinionMovement> () [1];
		Program.Execute ("click Spawn");
		Game.MoveTo (first, 4);
		Program.Execute ("wait 1");
		AssertQueuesBehind (first, second, 1);
		Game.WaitFor (() => !first.gameObject.activeInHierarchy);
		Program.Execute ("wait 0.02");
		float x = Game.X (second);
		Program.Execute ("wait 0.5");
		// Walking again: 25 frames of 0.02 s carry it 1 unit left, 2 units a second.
		Assert.Equal (x - 1, Game.X (second), 3);
		Assert.Contains ("Walk", Game.Flags (second));
		Program.Execute ("wait 3");
		Assert.Equal ("Attack", Game.Flags (second));
		// 1.5 is where its box meets the friendly tower's box at 0.
		Assert.Equal (1.5f, Game.X (second), 1);
	}

	[Fact]
	public void MinionLabelsFollowTheirMinionsThatLoseTenEveryEightTenthsOfASecondInAFightAndGoAtZero () {
		EnemyMinionMovement enemy = Game.Play ();
		Game.HideSpawner ();
		Program.Execute ("click Spawn");
		PlayerHealthSystem player = Game.All<PlayerHealthSystem> () [0];
		EnemyHealthSystem evil = enemy.GetComponent<EnemyHealthSystem> ();
		Game.MoveTo (enemy, 4);
		Game.WaitFor (() => player.currentHealth < 100);
		Assert.Equal (new[] { 90, 90 }, new[] { player.currentHealth, evil.currentHealth });
		Assert.Equal ("100/100", player.text.text);
		AssertAbove (player.text, player, -0.168f, 0.55f);
		AssertAbove (evil.text, evil, 0.168f, 0.55f);
		Program.Execute ("wait 0.4");
		Assert.Equal ("90/100", evil.text.text);
		Program.Execute ("wait 0.8");
		Assert.Equal ("80/100", player.text.text);
		Assert.Equal ("80/100", evil.text.text);
		// the one left loses no more once the other is gone, whichever side that is
		player.currentHealth = 30;
		Program.Execute ("wait 4");
		Assert.Empty (Game.All<PlayerHealthSystem> ());
		Assert.Equal (50, evil.currentHealth);
		Program.Execute ("click Spawn");
		player = Game.All<PlayerHealthSystem> () [0];
		// A fresh player at 100 needs five hits to take the enemy's 50, losing 50 itself.
		Program.Execute ("wait 6");
		Assert.Empty (Game.All<EnemyHealthSystem> ());
		Assert.Equal (50, player.currentHealth);
	}

	[Fact]
	public void TowersLoseTenEveryEightTenthsOfASecondToAMinionRegainOneEveryTwoSecondsAndGoAtZero () {
		EnemyMinionMovement enemy = Game.Play ();
		Game.HideSpawner ();
		TowerFriendlyHealthSystem friendly = Game.All<TowerFriendlyHealthSystem> () [0];
		TowerEvilHealthSystem evil = Game.All<TowerEvilHealthSystem> () [0];
		Assert.Equal ("5000/5000", evil.text.text);
		AssertAbove (evil.text, evil, 0, 2.7f);
		// Below full, so regeneration shows: one point within the first 3 s, the second by 5 s,
		// then it holds at 5000.
		friendly.currentHealth = 4998;
		Program.Execute ("wait 3");
		Assert.Equal (4999, friendly.currentHealth);
		Program.Execute ("wait 2");
		Assert.Equal (5000, friendly.currentHealth);
		Program.Execute ("wait 2");
		Assert.Equal ("5000/5000", friendly.text.text);

		Program.Execute ("click Spawn");
		Game.MoveTo (Game.All<PlayerMinionMovement> () [0], 25);
		Game.MoveTo (enemy, 3);
		Game.WaitFor (() => friendly.currentHealth < 5000);
		Assert.Equal (4990, friendly.currentHealth);
		Game.WaitFor (() => evil.currentHealth < 5000);
		int hits = 0, regained = 0, last = evil.currentHealth;
		// 400 frames are 8 s: ten hits at one per 0.8 s and four regains at one per 2 s.
		for (int frame = 0; frame < 400; frame++) {
			Program.Execute ("wait 0.02");
			// A hit shows as −10, or −9 when a regain lands in the same frame, so ≤ −9 counts
			// both.
			hits += evil.currentHealth - last <= -9 ? 1 : 0;
			// (d + 10) % 10 is 1 for +1 and for −9, so a regain is counted even in a hit's frame;
			// −10 and 0 give 0.
			regained += (evil.currentHealth - last + 10) % 10 == 1 ? 1 : 0;
			last = evil.currentHealth;
		}
		Assert.Equal (new[] { 10, 4 }, new[] { hits, regained });
		// with their attackers gone, the towers only regain
		enemy.GetComponent<EnemyHealthSystem> ().currentHealth = 0;
		Game.All<PlayerHealthSystem> () [0].currentHealth = 0;
		Program.Execute ("wait 0.1");
		int[] before = { friendly.currentHealth, evil.currentHealth };
		Program.Execute ("wait 4");
		// 4 s at one point per 2 s is 2 points for each tower.
		Assert.Equal (new[] { before [0] + 2, before [1] + 2 }, new[] { friendly.currentHealth, evil.currentHealth });
		Program.Execute ("click Spawn");
		Game.MoveTo (Game.All<PlayerMinionMovement> () [0], 25);
		evil.currentHealth = 10;
		Program.Execute ("wait 2");
		// One hit of ten takes a tower at 10 to zero and removes it.
		Assert.Empty (Game.All<TowerEvilHealthSystem> ());
	}

	[Fact]
	public void AWalkingEnemyMinionFacesLeftAndAQueuedOneDoesNotTurn () {
		EnemyMinionMovement first = Game.Play ();
		Program.Execute ("wait 0.1");
		Assert.Equal (Quaternion.AngleAxis (180, Vector3.forward), first.transform.rotation);
		Game.WaitFor (() => Game.All<EnemyMinionMovement> ().Length == 2);
		EnemyMinionMovement second = Game.All<EnemyMinionMovement> () [1];
		Game.MoveTo (first, 3);
		Game.MoveTo (second, 6);
		Program.Execute ("wait 2");
		Assert.Equal ("Idle", Game.Flags (second));
		Assert.Equal (Quaternion.identity, second.transform.rotation);
	}

	// Put three units behind the first minion, which has stopped to fight, the second stops two units
	// behind it; behind is -1 for the player's side, 1 for the enemy's.
	static void AssertQueuesBehind (Component first, Component second, float behind) {
		float x = Game.X (first);
		Game.MoveTo (second, x + 3 * behind);
		Program.Execute ("wait 1");
		Assert.Equal (x, Game.X (first));
		Assert.Equal ("Attack", Game.Flags (first));
		// 2 is where a 1-wide minion box meets the 1-wide Back box one unit behind the first (1 +
		// 0.5 + 0.5); the lower bound allows for the last frame's step going past that point.
		Assert.InRange ((Game.X (second) - x) * behind, 1.9f, 2f);
		Assert.Equal ("Idle", Game.Flags (second));
	}

	static void AssertAbove (Text label, Component owner, float dx, float dy) {
		Assert.Equal (Game.X (owner) + dx, Game.X (label), 3);
		Assert.Equal (owner.transform.position.y + dy, label.transform.position.y, 3);
	}
}
