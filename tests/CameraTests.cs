/*
 * Checks camera scrolling in the Game scene: each scroll button moves it at its own fixed speed,
 * the mouse within the last 75 pixels on the right moves it in three speed steps, and it stays
 * between x 6.92 and 20.7.
 */
using UnityEngine;
using Xunit;

public class CameraTests {

	[Fact]
	public void TheScrollButtonsMoveTheCameraBetweenItsLimits () {
		Game.Play ();
		Transform camera = GameObject.Find ("Main Camera").transform;
		Program.Execute ("hold Scroll Right 1");
		Assert.Equal (10.92f, Game.X (camera), 3);
		Program.Execute ("hold Scroll Right Fast 1");
		Assert.Equal (15.22f, Game.X (camera), 3);
		Program.Execute ("hold Scroll Left Fast 1");
		Assert.Equal (10.92f, Game.X (camera), 3);
		Program.Execute ("hold Scroll Right 5");
		// 5 s at 4 units a second would reach 30.92; the camera stops at 20.7.
		Assert.Equal (20.7f, Game.X (camera));
		Program.Execute ("hold Scroll Left 5");
		Assert.Equal (6.92f, Game.X (camera));
	}

	[Fact]
	public void TheMouseNearTheRightEdgeScrollsFasterTheCloserItIs () {
		Game.Play ();
		Transform camera = GameObject.Find ("Main Camera").transform;
		foreach ((int mouse, float speed) in new[] { (512, 0), (948, 0), (949, 4), (998, 4), (999, 8.1f), (1018, 8.1f), (1019, 12.4f) }) {
			float x = Game.X (camera);
			Game.Run ("mouse " + mouse, "wait 0.2");
			Assert.Equal (x + speed * 0.2f, Game.X (camera), 3);
		}
		Program.Execute ("wait 1");
		Assert.Equal (20.7f, Game.X (camera));
		Game.Run ("mouse 0", "wait 2");
		Assert.Equal (6.92f, Game.X (camera));
	}
}
