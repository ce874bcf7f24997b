/*
 * Plays level 3 until the generator's civilians are free to move, then checks them. It checks that
 * they spawn on separate waypoints, how hits cost health, alarm the others and end in one kill,
 * and that a new build clears the static fight flags. The constructor leaves each test unfrozen
 * with both copies found by name.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CivilianTests : SceneTest {
	readonly GameObject[] civilians;

	public CivilianTests() {
		Begin(3);
		// The civilians made in the first frame start in the second, still frozen.
		Program.Play(0.1f);
		buttons.OkPressed();
		// Taken in creation order, which the tests use as civilians[0] and civilians[1].
		civilians = Engine.objects.Where(o => o.name == "Civilian(Clone)").ToArray();
	}

	[Fact]
	public void GeneratorPutsWalkingCiviliansOnWaypointsOfTheirOwn() {
		Transform[] waypoints = Get("Path").GetComponent<SWS.PathManager>().waypoints;
		int[] points = civilians.Select(c => c.GetComponent<SWS.splineMove>().currentPoint).ToArray();
		Assert.Equal(2, civilians.Length);
		Assert.NotEqual(points[0], points[1]);
		// Waypoint 0 counts as taken from the start.
		Assert.DoesNotContain(0, points);
		for (int i = 0; i < civilians.Length; i++) {
			Assert.Equal(waypoints[points[i]].position, civilians[i].transform.position);
			// Reaches HealthBG and then HealthBar. Instantiate must point the copy's healthBar
			// field at the copy's own bar, not the template's.
			Assert.Same(civilians[i].transform.GetChild(0).GetChild(0).gameObject, civilians[i].GetComponent<CivilianFight>().healthBar);
		}
		Program.Play(0.1f);
		// One unfrozen frame moves the copy off its waypoint, so its splineMove has started.
		Assert.NotEqual(waypoints[points[0]].position, civilians[0].transform.position);
	}

	[Fact]
	public void HitsCostHealthTurnTheCiviliansAndTheSixthKills() {
		GameObject civilian = civilians[0], other = civilians[1];
		CivilianFight fight = civilian.GetComponent<CivilianFight>();
		player.transform.position = civilian.transform.position;
		player.GetComponent<HeroCtrl>().doAtk1Down = true;
		Hit(civilian);
		// One hit takes the bar's y scale from 1 to 0.8.
		Assert.Equal(0.8f, fight.healthBar.transform.localScale.y);
		Assert.True(civilian.GetComponent<Animator>().GetBool("hit"));

		// The other civilian is put 5 units away. It should walk closer, stop walking at 20 units
		// and attack when it stands on the player.
		other.transform.position = player.transform.position + new Vector3(0, 0, 5);
		Program.Play(0.1f);
		Assert.True(civilian.GetComponent<Animator>().GetBool("civ_attack"));
		Assert.True(Enabled<SWS.splineMove>("FearedCiv1") && Enabled<SWS.splineMove>("FearedCiv2"));
		Assert.True(other.GetComponent<Animator>().GetBool("walk"));
		Assert.True(Vector3.Distance(other.transform.position, player.transform.position) < 5);
		other.transform.position = player.transform.position + new Vector3(0, 0, 20);
		Program.Play(0.1f);
		Assert.False(other.GetComponent<Animator>().GetBool("walk"));
		other.transform.position = player.transform.position;
		Program.Play(0.1f);
		Assert.True(other.GetComponent<Animator>().GetBool("civ_attack"));
		Assert.Equal(270, Get("FearedCiv1").transform.localEulerAngles.y);

		// Hits two to five empty the bar without a kill. The sixth counts one, and a seventh must
		// not count it again.
		for (int hit = 2; hit <= 5; hit++)
			Hit(civilian);
		Assert.Equal(0, fight.healthBar.transform.localScale.y);
		Assert.Equal(0, manager.killCount);
		Hit(civilian);
		Assert.Equal(1, manager.killCount);
		Hit(civilian);
		Assert.Equal(1, manager.killCount);
		Assert.True(civilian.GetComponent<Animator>().GetBool("dead"));
		Assert.True(fight.Money.activeSelf);
		Assert.Null(fight.Money.transform.parent);
		// The money effect is a copy parented under the detached Money.
		Assert.Same(fight.Money.transform, Get("MoneyParticle(Clone)").transform.parent);
		// 2.9 + 0.1 s gives the 3 s before the civilian is destroyed. Money, detached, survives.
		Program.Play(2.9f);
		Assert.True(civilian);
		Program.Play(0.1f);
		Assert.False(civilian);
		Assert.True(fight.Money);
	}

	[Fact]
	public void TouchWithoutTheAttackOrByAnotherDoesNothing() {
		Hit(civilians[0]);
		player.GetComponent<HeroCtrl>().doAtk1 = true;
		// With the attack flag set, a collider that is not the player's is still not a hit.
		civilians[0].SendMessage("OnTriggerEnter", truck.GetComponent<Collider>());
		Assert.Equal(1, civilians[0].GetComponent<CivilianFight>().healthBar.transform.localScale.y);
		Assert.False(CivilianFight.attack);
	}

	[Fact]
	public void ALoadedLevelForgetsTheLastLevelsFight() {
		// Engine.Reset leaves these statics alone, so the clearing must come from the new level's
		// own frames.
		CivilianFight.attack = CivilianFight.runAway = true;
		Program.BuildScene();
		Begin(3);
		Program.Play(0.1f);
		Assert.False(CivilianFight.attack || CivilianFight.runAway);
	}

	void Hit(GameObject civilian) {
		civilian.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
	}
}
