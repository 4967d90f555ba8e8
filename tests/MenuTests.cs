/*
 * Each test starts from the menu with Program.Start, drives it by text commands for clicks, mouse
 * positions and waits, then checks tower labels, the audio pause flag, the camera's rotation and
 * the title minion's animator flags.
 */
using UnityEngine;
using Xunit;

public class MenuTests {

	[Fact]
	public void PlayLoadsTheGameMainMenuLoadsTheMenuAndQuitQuits () {
		Program.Start ();
		Program.Execute ("click Play");
		// Clicking Play loads the game with both towers' labels at 5000 of 5000.
		Assert.Equal ("5000/5000", Game.All<TowerFriendlyHealthSystem> () [0].text.text);
		Assert.Equal ("5000/5000", Game.All<TowerEvilHealthSystem> () [0].text.text);
		Game.Run ("click Pause", "click Main Menu");
		Assert.Empty (Game.All<TowerEvilHealthSystem> ());
		Assert.NotNull (GameObject.Find ("Title Minion"));
		Program.Execute ("click Quit");
		Assert.True (Program.quit);
	}

	[Fact]
	public void SoundOffPausesAllAudioAndSoundOnResumesIt () {
		Program.Start ();
		Program.Execute ("click Sound Off");
		Assert.True (AudioListener.pause);
		Program.Execute ("click Sound On");
		Assert.False (AudioListener.pause);
	}

	[Fact]
	public void TheMenuCameraTurnsAboutTheUpAxisAtTheScreensEdges () {
		Program.Start ();
		Transform camera = GameObject.Find ("Main Camera").transform;
		Program.Execute ("wait 1");
		Assert.Equal (Quaternion.identity, camera.rotation);
		Game.Run ("mouse 0", "wait 1");
		// Mouse x 0 lies past the left margin, so one second there turns the camera 5 degrees;
		// only the y part is compared, to 4 decimals.
		Assert.Equal (Quaternion.AngleAxis (-5, Vector3.up).y, camera.rotation.y, 4);
		// 1 px past the right margin turns it right at 1 degree per second, as 1 px past the left one
		Game.Run ("mouse 1020", "wait 1");
		// From -5, a second turning right at 1 degree per second ends at -4.
		Assert.Equal (Quaternion.AngleAxis (-4, Vector3.up).y, camera.rotation.y, 4);
		Assert.Equal (0, camera.rotation.x + camera.rotation.z);
	}

	[Fact]
	public void TheTitleMinionKeepsWalking () {
		Program.Start ();
		// No flag is on before a frame has run.
		Assert.Equal ("", Game.Flags (GameObject.Find ("Title Minion").transform));
		Program.Execute ("wait 0.02");
		Assert.Equal ("Walk", Game.Flags (GameObject.Find ("Title Minion").transform));
	}
}
