/*
 * Checks the canvas buttons: OK ends the opening freeze and hands over control, pause freezes the
 * game and hides its controls, and the scene buttons load their scenes. It also checks how
 * CameraFollow places itself.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class ButtonControlsTests : SceneTest {

	[Fact]
	public void OkPressedDismissesTheOpeningObjective() {
		Begin(1);
		// Begin's first frame leaves the game frozen before OK is pressed.
		Assert.Equal(0, Time.timeScale);
		buttons.OkPressed();
		Assert.False(Get("Objective").activeSelf);
		Assert.True(Get("GameUI").activeSelf);
		Assert.Equal(1, Time.timeScale);
		Assert.True(Enabled<HeroCtrl>("Player"));
		Assert.True(Enabled<TouchController>("Joystick"));
	}

	[Fact]
	public void PauseFreezesTheGameAndResumeUndoesIt() {
		Begin(1);
		buttons.OkPressed();
		buttons.TogglePauseScreen(true);
		Assert.Equal(0, Time.timeScale);
		// The pause asks for an interstitial ad, and AlternateAdCall writes the placement to the
		// captured console output.
		Assert.Contains("interstitial Pause", output.ToString());
		Assert.True(Get("PausePanel").activeSelf);
		Assert.False(Get("GameUI").activeSelf);
		Assert.False(Enabled<TouchController>("Joystick"));
		buttons.TogglePauseScreen(false);
		Assert.Equal(1, Time.timeScale);
		Assert.False(Get("PausePanel").activeSelf);
		Assert.True(Get("GameUI").activeSelf);
		Assert.True(Enabled<TouchController>("Joystick"));
	}

	[Fact]
	public void JoystickIsLeftAloneWhileThePlayerIsNotOnFoot() {
		Begin(1);
		// With the player inactive, OK must not enable the joystick, and pause must leave a
		// joystick that was enabled by hand as it is.
		player.SetActive(false);
		buttons.OkPressed();
		Assert.False(Enabled<TouchController>("Joystick"));
		Get("Joystick").GetComponent<TouchController>().enabled = true;
		buttons.TogglePauseScreen(true);
		Assert.True(Enabled<TouchController>("Joystick"));
	}

	[Fact]
	public void SceneButtonsLoadTheirScenes() {
		// No frame is played first: these buttons need no started scene, and loadedScene keeps
		// only the last name.
		buttons.Restart();
		Assert.True(Get("Loading").activeSelf);
		Assert.Equal("MainGame", SceneManager.loadedScene);
		buttons.LoadMenu();
		Assert.Equal("MainMenu", SceneManager.loadedScene);
		buttons.NextLevel();
		Assert.Equal("LevelSelect", SceneManager.loadedScene);
	}

	[Fact]
	public void CameraFollowKeepsItsOffsetAndTakesThePlayersYaw() {
		CameraFollow follow = Program.New("FollowCamera").AddComponent<CameraFollow>();
		follow.Player = player.transform;
		follow.y = 2;
		follow.z = -3;
		// With the player at (1, 0, 5) turned 90°, the expected (1, 2, 2) adds the offset
		// unturned: 0 + 2 in y and 5 - 3 in z. Only the yaw is copied.
		player.transform.position = new Vector3(1, 0, 5);
		player.transform.localEulerAngles = new Vector3(0, 90, 0);
		Program.Play(0.1f);
		Assert.Equal(new Vector3(1, 2, 2), follow.transform.position);
		Assert.Equal(new Vector3(0, 90, 0), follow.transform.localEulerAngles);
	}
}
