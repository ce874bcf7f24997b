/*
 * Sends each trigger script OnTriggerEnter or OnCollisionEnter by hand and times its delayed
 * results by playing exact numbers of frames. The destination, enemy area, boss area, boss house
 * and boss end point are covered. Scripts that BuildScene does not place are built in the test
 * before Begin, so their Start runs in the first frame with the scene's.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TriggerTests : SceneTest {
	const string BossObjective = "Kill all enemies , come back to the car and chase boss car until boss runs away";

	[Fact]
	public void ReachingTheDestinationCompletesTheLevel() {
		Begin(3);
		buttons.OkPressed();
		// One kill meets the target of 1, and 120 s of time remain.
		manager.killCount = 1;
		Get("Destination").SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
		// Completing level 3 sets level4lock to 1.
		Assert.Equal(1, PlayerPrefs.GetInt("level4lock"));
		// The camera turns to 180 to face the player's front.
		Assert.Equal(180, Get("Main Camera").GetComponent<SmoothFollow>().angle);
		Assert.False(Enabled<HeroCtrl>("Player"));
		Assert.True(player.GetComponent<Animator>().GetBool("win"));
		Assert.Contains("Ad: video", output.ToString());
		// The panel appears only after 2 s: 1.9 s is too early.
		Program.Play(1.9f);
		Assert.False(Get("LevelComplete").activeSelf);
		Program.Play(0.1f);
		Assert.True(Get("LevelComplete").activeSelf);
		Assert.False(Get("GameUI").activeSelf);
		Assert.True(Get("Destination").GetComponent<AudioSource>().isPlaying);
		Assert.False(Enabled<TouchController>("Joystick"));
		// The level's music is stopped when the panel shows.
		Assert.False(manager.GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void DestinationWaitsForTheKillTargetTheTimeAndThePainting() {
		Begin(3);
		buttons.OkPressed();
		GameObject destination = Get("Destination");
		// The first entry, with no kills yet, must not complete the level.
		destination.SendMessage("OnTriggerEnter", truck.GetComponent<Collider>());
		manager.killCount = 1;
		manager.time = 0.05f;
		// 0.05 s left minus one 0.1 s frame brings the time to -0.05, so the second entry fails on
		// time.
		Program.Play(0.1f);
		destination.SendMessage("OnTriggerEnter", truck.GetComponent<Collider>());
		Assert.Equal(0, PlayerPrefs.GetInt("level4lock"));
		Assert.Equal(0, Get("Main Camera").GetComponent<SmoothFollow>().angle);
		manager.time = 10;
		Renderer painting = Program.New("Painting").AddComponent<Renderer>();
		destination.GetComponent<DestinationReached>().Painting = painting.gameObject;
		// A painting whose renderer is still enabled blocks completion; disabling it lets the next
		// entry complete.
		destination.SendMessage("OnTriggerEnter", truck.GetComponent<Collider>());
		Assert.Equal(0, PlayerPrefs.GetInt("level4lock"));
		painting.enabled = false;
		destination.SendMessage("OnTriggerEnter", truck.GetComponent<Collider>());
		Assert.Equal(1, PlayerPrefs.GetInt("level4lock"));
		// Entered by the truck rather than the player, the destination unlocks but plays no win
		// animation.
		Assert.False(player.GetComponent<Animator>().GetBool("win"));
	}

	[Fact]
	public void TruckInTheEnemyAreaLetsThePlayerOut() {
		Begin(3);
		buttons.OkPressed();
		truck.transform.position = new Vector3(0, 0, 19);
		Get("EnemyArea").SendMessage("OnTriggerEnter", truck.GetComponent<Collider>());
		// The velocity is zeroed at once, while the swap waits 1 s.
		Assert.Equal(Vector3.zero, truck.GetComponent<Rigidbody>().velocity);
		Program.Play(0.9f);
		Assert.True(truck.activeSelf);
		Program.Play(0.1f);
		Assert.False(truck.activeSelf);
		Assert.Equal(new Vector3(0, 0, 20), Get("parkedCar").transform.position);
		// The truck stopped at z 19, but the parked car stands at the area's z 20 and the player
		// half a unit past it.
		Assert.Equal(new Vector3(0, 0, 20.5f), player.transform.position);
		Assert.False(Get("Accelerate").activeSelf);
		Assert.False(Enabled<TouchController>("Joystick"));
		Assert.Equal(0, Time.timeScale);
		Assert.Equal("Pick Up Bat using weapon draw button", Get("ObjectiveText").GetComponent<Text>().text);
		foreach (string name in new[] { "Friend1", "Friend2" }) {
			Assert.Equal(new Vector3(0, 0, 19), Get(name).transform.position);
			Assert.True(Get(name).activeSelf && Enabled<GrabShootingPoint>(name) && Enabled<FriendShooting>(name));
		}
		// The game is frozen, so deltaTime is 0, but LateUpdate still places the camera.
		Program.Play(0.1f);
		Vector3 camera = Get("Main Camera").transform.position;
		Assert.Equal(0.52f, camera.y, 3);
		Assert.Equal(19.95f, camera.z, 3);

		buttons.OkPressed();
		Program.Play(0.5f);
		// Frozen frames add nothing to the fade; only the five frames after OK lower its alpha.
		Assert.Equal(0.5f, Get("Fade(Clone)").GetComponent<PainFade>().color.a, 3);
		Program.Play(1.5f);
		Assert.Null(Get("Fade(Clone)"));
		// The area is destroyed 5 s after OK: it remains at 0.5 + 1.5 + 2.9 = 4.9 s and is gone at
		// 5.0 s.
		Program.Play(2.9f);
		Assert.NotNull(Get("EnemyArea"));
		Program.Play(0.1f);
		Assert.Null(Get("EnemyArea"));
	}

	[Theory]
	[InlineData(2, false, "Go To Enemy Area and steal weapons.")]
	[InlineData(6, true, "Change weapon by pressing button and pick up gun")]
	public void WeaponObjectiveFollowsTheLevel(int level, bool shown, string text) {
		Begin(level);
		buttons.OkPressed();
		Get("EnemyArea").SendMessage("OnTriggerEnter", truck.GetComponent<Collider>());
		Program.Play(1);
		Assert.Equal(shown, Get("Objective").activeSelf);
		Assert.Equal(text, Get("ObjectiveText").GetComponent<Text>().text);
	}

	[Fact]
	public void BossAreaShowsTheBossAndWakesTheEnemies() {
		EnemyBossAreaReached area = Program.New("BossArea").AddComponent<EnemyBossAreaReached>();
		area.gameObject.AddComponent<AudioSource>();
		area.player = player;
		area.gameManager = manager.gameObject;
		area.objectiveContainer = Get("Objective");
		// This is the inactive template, the one that BuildScene gave the enemy area.
		area.fadeObj = Get("Fade");
		area.carControls = new[] { Get("Accelerate").GetComponent<Button>() };
		area.bossCamera = Program.New("BossCamera", null, false);
		area.enemies = new[] { Program.New("Enemy", null, false) };
		area.enemies[0].AddComponent<GrabShootingPoint>().enabled = false;
		Begin(6);
		buttons.OkPressed();
		area.gameObject.SendMessage("OnTriggerEnter", truck.GetComponent<Collider>());
		Program.Play(1);
		Assert.False(truck.activeSelf);
		// The truck is at the origin, so the player is let out half a unit ahead at z 0.5.
		Assert.Equal(new Vector3(0, 0, 0.5f), player.transform.position);
		Assert.Equal(BossObjective, Get("ObjectiveText").GetComponent<Text>().text);
		Assert.Equal(0, Time.timeScale);

		buttons.OkPressed();
		area.gameObject.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
		// Entering on foot wakes the boss camera after 11 s (10.9 is too early) and the enemies
		// with it. The camera turns off within 1.5 s more.
		Program.Play(10.9f);
		Assert.False(area.bossCamera.activeSelf);
		Program.Play(0.1f);
		Assert.True(area.bossCamera.activeSelf);
		Assert.True(area.enemies[0].activeSelf && Enabled<GrabShootingPoint>("Enemy"));
		Program.Play(1.5f);
		Assert.False(area.bossCamera.activeSelf);
		Assert.True(area.gameObject);
		// Only a second entry on foot removes the area, within 2 s.
		area.gameObject.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
		Program.Play(2);
		Assert.False(area.gameObject);
	}

	[Fact]
	public void PlayerMeetsTheBossAtTheBossHouse() {
		BossHouseReached house = Program.New("BossHouse").AddComponent<BossHouseReached>();
		house.gameUI = Get("GameUI");
		house.player = player;
		house.objective = Get("Objective");
		house.guideTextNo = 1;
		house.target = Program.New("Boss");
		house.target.transform.position = new Vector3(10, 0, 0);
		Begin(1);
		buttons.OkPressed();
		house.gameObject.SendMessage("OnTriggerEnter", truck.GetComponent<Collider>());
		Assert.Equal(Vector3.zero, truck.GetComponent<Rigidbody>().velocity);
		Assert.False(Get("GameUI").activeSelf);
		// LookAt toward the boss at (10, 0, 0) from the origin gives yaw atan2(10, 0) = 90°.
		Assert.Equal(90, player.transform.localEulerAngles.y, 3);
		Program.Play(1);
		Assert.Equal(0.5f, player.transform.position.x, 3);
		Program.Play(2);
		// The player is hidden 3 s after the truck stops. The frozen objective follows by 8 s,
		// with guide text 1.
		Assert.False(player.activeSelf);
		Program.Play(5);
		Assert.Equal(0, Time.timeScale);
		Assert.True(Get("Objective").activeSelf);
		Assert.Equal("Go To Enemy Area and steal weapons.", Get("ObjectiveText").GetComponent<Text>().text);

		buttons.OkPressed();
		Program.Play(1.9f);
		// After OK, the house is destroyed at 2 s.
		Assert.True(house.gameObject);
		Program.Play(0.1f);
		Assert.False(house.gameObject);
	}

	[Fact]
	public void CrashingTheBossInFailsTheLevel() {
		BossEndPoint end = Program.New("EndPoint").AddComponent<BossEndPoint>();
		end.gameObject.AddComponent<AudioSource>();
		end.gameUIContainer = Get("GameUI");
		end.levelFailedContainer = Program.New("LevelFailed", null, false);
		Begin(1);
		buttons.OkPressed();
		// The truck hitting the end point changes nothing; the camera angle stays 0.
		end.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = truck });
		Assert.Equal(0, Get("Main Camera").GetComponent<SmoothFollow>().angle);
		// An object named Boss fails the level: the camera turns to 180, the defeat animation
		// plays, and the panel shows 2 s later.
		end.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = Program.New("Boss") });
		Assert.Equal(180, Get("Main Camera").GetComponent<SmoothFollow>().angle);
		Assert.True(player.GetComponent<Animator>().GetBool("defeat"));
		Assert.Contains("Ad: video", output.ToString());
		Program.Play(1.9f);
		Assert.False(Get("LevelFailed").activeSelf);
		Program.Play(0.1f);
		Assert.True(Get("LevelFailed").activeSelf);
		Assert.False(Get("GameUI").activeSelf);
		Assert.True(end.GetComponent<AudioSource>().isPlaying);
	}
}
