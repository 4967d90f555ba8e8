using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class SpawnTests {

	[Fact]
	public void SpawnPutsAPlayerMinionAtTheFriendlyTowerThatWalksRight () {
		Program.Start ();
		Program.Execute ("click Play");
		Program.Execute ("click Spawn");
		PlayerMinionMovement minion = Object.FindObjectsOfType<PlayerMinionMovement> ().Single ();
		Assert.Equal (1.44f, minion.transform.position.x, 3);
		Program.Execute ("wait 1");
		Assert.Equal (3.44f, minion.transform.position.x, 2);
	}
}
