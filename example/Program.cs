// The start: does the engine's part for one level scene. It builds the scene from the game's classes,
// plays it frame by frame, and hands in what the player does and the physics events.
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Main plays one scripted pass through level 3 and prints what it sees. BuildScene, Get, New and
/// Play are public because every test builds and drives its scene through them.
/// </summary>
public static class Program {

	public static void Main() {
		BuildScene();
		// Set after BuildScene, because Engine.Reset there clears PlayerPrefs. It is also set
		// before the first frame, in which ScriptManager.Start reads it.
		PlayerPrefs.SetInt("level", 3);
		ButtonControls buttons = Get("Canvas").GetComponent<ButtonControls>();
		GameObject player = Get("Player"), truck = Get("Truck");
		Say("The level opens on its objective");
		// The first frame runs every Start. The tests show that it leaves the game frozen at time
		// scale 0 until OK is pressed.
		Play(0.2f);
		buttons.OkPressed();
		Say("OK pressed; the truck drives into the enemy area");
		// Nothing simulates the Rigidbody velocity, so the truck is moved by hand, 1 unit a frame.
		// From z 0 it takes 20 frames to reach z 20, where the enemy area stands.
		while (truck.transform.position.z < 20) {
			truck.transform.position = truck.transform.position + new Vector3(0, 0, 1);
			Play(0.1f);
		}
		// Physics is not simulated, so the trigger event is sent by hand with the truck's collider
		// as its argument.
		Get("EnemyArea").SendMessage("OnTriggerEnter", truck.GetComponent<Collider>());
		// 1.2 s covers the 1 s that TriggerTests times before the truck is hidden and the player
		// let out.
		Play(1.2f);
		Say("The player is out at " + player.transform.position + "; objective: " + Get("ObjectiveText").GetComponent<Text>().text);
		// Dismisses the objective that the enemy area showed; until then the game stays frozen.
		buttons.OkPressed();
		// The generator's copies carry the "(Clone)" suffix that Instantiate adds. Get returns the
		// first one in creation order.
		GameObject civilian = Get("Civilian(Clone)");
		player.transform.position = civilian.transform.position;
		// CivilianTests shows that a touch counts as a hit only while an attack flag is set.
		player.GetComponent<HeroCtrl>().doAtk1 = true;
		// Each hit takes 0.2 off the health bar, so the fifth empties it and the sixth counts the
		// kill.
		for (int hit = 1; hit <= 6; hit++) {
			civilian.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
			Play(0.1f);
		}
		player.GetComponent<HeroCtrl>().doAtk1 = false;
		// Three seconds cover the delay that the tests time before the dead civilian is destroyed.
		Play(3);
		// !civilian uses Object's bool conversion, which turns false once the object is destroyed.
		Say("Kills: " + Get("GameManager").GetComponent<ScriptManager>().killCount + "; civilian gone: " + !civilian);
		buttons.TogglePauseScreen(true);
		// The pause sets time scale 0, so this second adds no game time.
		Play(1);
		Say("Paused at time scale " + Time.timeScale);
		buttons.TogglePauseScreen(false);
		// The destination checks the kill target: one kill against totalKillCount 1 meets it, and
		// time is still left from the 120 s.
		player.transform.position = Get("Destination").transform.position;
		Get("Destination").SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
		// 2.2 s covers the 2 s delay before the level-complete panel appears.
		Play(2.2f);
		Say("Level complete panel shown: " + Get("LevelComplete").activeSelf + "; level4lock = " + PlayerPrefs.GetInt("level4lock"));
	}

	// The level scene, as a Unity scene would hold it.
	public static void BuildScene() {
		// Clears the objects, pending destroys, coroutines, started set, PlayerPrefs, clock and
		// time scale, so each build starts empty. A level chosen before this call is lost.
		Engine.Reset();
		GameObject player = New("Player");
		player.tag = "Player";
		// HeroCtrl starts off; the tests show that OK enables it.
		player.AddComponent<HeroCtrl>().enabled = false;
		player.AddComponent<Animator>();
		player.AddComponent<Collider>();
		ScriptManager manager = New("GameManager").AddComponent<ScriptManager>();
		manager.Player = player;
		// This level needs one kill, and the destination checks it against killCount.
		manager.totalKillCount = 1;
		manager.time = 120;
		// The music plays from the start, so the tests can see the level's end stop it.
		manager.gameObject.AddComponent<AudioSource>().Play();
		GameObject truck = New("Truck");
		// The velocity is only stored here; the tests expect the enemy area to zero it.
		truck.AddComponent<Rigidbody>().velocity = new Vector3(0, 0, 10);
		truck.AddComponent<Collider>();
		// The camera follows the truck from 2 units back and 1 up until a trigger changes it.
		SmoothFollow camera = New("Main Camera").AddComponent<SmoothFollow>();
		camera.target = truck.transform;
		camera.distance = 2;
		camera.height = 1;
		New("Joystick").AddComponent<TouchController>().enabled = false;
		New("UnityAds").AddComponent<UnityAds>();
		// parkedCar has no components; the enemy area places it, as TriggerTests checks.
		New("parkedCar");

		ButtonControls buttons = New("Canvas").AddComponent<ButtonControls>();
		buttons.Player = player;
		// GameUI and PausePanel start hidden, and the buttons switch them.
		buttons.gameUIContainer = New("GameUI", buttons.gameObject, false);
		buttons.pauseContainer = New("PausePanel", buttons.gameObject, false);
		buttons.objectiveContainer = New("Objective", buttons.gameObject);
		New("ObjectiveText", buttons.objectiveContainer).AddComponent<Text>().text = "Go To Enemy Area and steal weapons.";
		// Shown by Restart while a scene loads.
		buttons.loadingImage = New("Loading", buttons.gameObject, false);

		EnemyAreaReached enemyArea = New("EnemyArea").AddComponent<EnemyAreaReached>();
		enemyArea.gameObject.AddComponent<AudioSource>();
		// Placed at z 20, the point that Main drives the truck to.
		enemyArea.transform.position = new Vector3(0, 0, 20);
		enemyArea.player = player;
		enemyArea.gameManager = manager.gameObject;
		enemyArea.objectiveContainer = buttons.objectiveContainer;
		// The friends start inactive with their behaviours off; the enemy area turns both on.
		enemyArea.friend1 = Friend("Friend1");
		enemyArea.friend2 = Friend("Friend2");
		// The inactive Fade is the template whose copy, "Fade(Clone)", the tests follow.
		enemyArea.fadeObj = New("Fade", null, false);
		enemyArea.fadeObj.AddComponent<PainFade>();
		// The car controls sit under GameUI, which is what the tests see hidden after the truck
		// stops.
		enemyArea.carControls = new[] { New("Accelerate", buttons.gameUIContainer).AddComponent<Button>() };

		SWS.PathManager path = New("Path").AddComponent<SWS.PathManager>();
		path.waypoints = new Transform[5];
		for (int i = 0; i < path.waypoints.Length; i++) {
			path.waypoints[i] = New("Waypoint" + i, path.gameObject).transform;
			// The waypoints alternate in x between -2 and 2 (i % 2 * 4 - 2 gives 0→-2 and 1→2) and
			// run from z 24 to 28.
			path.waypoints[i].position = new Vector3(i % 2 * 4 - 2, 0, 24 + i);
		}
		// The civilian is an inactive template. Instantiate activates each copy the generator
		// makes, so only the copies play.
		CivilianFight civilian = New("Civilian", null, false).AddComponent<CivilianFight>();
		civilian.speed = 2;
		civilian.gameObject.AddComponent<SWS.splineMove>();
		civilian.gameObject.AddComponent<Animator>();
		civilian.gameObject.AddComponent<Rigidbody>();
		civilian.gameObject.AddComponent<AudioSource>();
		civilian.gameObject.AddComponent<Collider>();
		// HealthBar sits under HealthBG, so a copy's first grandchild is the bar that
		// CivilianTests expects as healthBar.
		New("HealthBar", New("HealthBG", civilian.gameObject));
		// Money starts hidden under the civilian; on death it is shown and detached.
		civilian.Money = New("Money", civilian.gameObject, false);
		civilian.moneyParticle = New("MoneyParticle", null, false);
		// The feared civilians walk the same path but start disabled.
		civilian.fearedCiv1 = Feared("FearedCiv1", path);
		civilian.fearedCiv2 = Feared("FearedCiv2", path);
		CivilianGenerator generator = New("CivilianGenerator").AddComponent<CivilianGenerator>();
		generator.Civilians = new[] { civilian.gameObject };
		generator.paths = new[] { path };
		// Two copies, which CivilianTests counts.
		generator.total = 2;

		DestinationReached destination = New("Destination").AddComponent<DestinationReached>();
		destination.gameObject.AddComponent<AudioSource>();
		destination.transform.position = new Vector3(0, 0, 40);
		destination.gameUIContainer = buttons.gameUIContainer;
		destination.levelCompleteContainer = New("LevelComplete", buttons.gameObject, false);
	}

	// Finds an object by name, active or not.
	public static GameObject Get(string name) {
		// Unlike GameObject.Find, this also finds inactive objects. It returns null when no name
		// matches, and the first match in creation order otherwise.
		return Engine.objects.Find(o => o.name == name);
	}

	/// <summary>
	/// The parent setter keeps the world position, so a new object stays at the origin whichever
	/// parent it gets.
	/// </summary>
	public static GameObject New(string name, GameObject parent = null, bool active = true) {
		GameObject o = new GameObject(name);
		o.transform.parent = parent ? parent.transform : null;
		o.SetActive(active);
		return o;
	}

	static GameObject Friend(string name) {
		GameObject friend = New(name, null, false);
		friend.AddComponent<GrabShootingPoint>().enabled = false;
		friend.AddComponent<FriendShooting>().enabled = false;
		return friend;
	}

	/// <summary>
	/// The path is set but the mover is disabled. Enabling it later lets its Start see the path and
	/// begin walking.
	/// </summary>
	static GameObject Feared(string name, SWS.PathManager path) {
		SWS.splineMove move = New(name).AddComponent<SWS.splineMove>();
		move.pathContainer = path;
		move.enabled = false;
		return move.gameObject;
	}

	/// <summary>
	/// Steps in frames of 0.1 s, with 0.001 of slack against drift in the summed t: 0.2 runs 2
	/// frames, 1.2 runs 12 and 3 runs 30. Any value above 0.001 runs at least one frame.
	/// </summary>
	public static void Play(float seconds) {
		for (float t = 0; t < seconds - 0.001f; t += 0.1f)
			Engine.Step(0.1f);
	}

	static void Say(string what) {
		Console.WriteLine("== " + what);
	}
}
