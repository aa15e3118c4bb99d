/*
 * Tests how spawned enemy copies behave when they meet the hero. A kill during a down-swipe attack
 * is checked against the run ending. A robot must ignore a jetpacking hero, outer triggers must
 * play one attack, and copies must play paw sounds while Killer removes only the far one. Each
 * test starts with StartRun or Load, uses Spawn to place copies ahead of the Player's z, runs
 * frames, and then reads the printed lines and the static run state.
 */
using UnityEngine;
using Xunit;

public class EnemyTests : Play
{
	/// <summary>Each enemy met while the hero attacks dies and its container moves on along z;
	/// met otherwise, it ends the run and the hero falls.</summary>
	[Theory]
	[InlineData("builtbomber", "animates death", 8, "death")]
	[InlineData("builttank", "animates death", 15, "Dead")]
	[InlineData("erobot", "plays sound robodie", 15, "Down")]
	[InlineData("epa_warrior", "animates Die02", 15, "death")]
	[InlineData("epa_drone", "animates Death", 15, "Dead")]
	public void MetWhileAttackingItDiesElseTheRunEnds(string template, string death, float moved, string fall)
	{
		StartRun();
		// The first copy is met 6 units ahead during the attack; the second one waits 30 units
		// ahead.
		GameObject enemy = Spawn(template, 0, 0, 6);
		GameObject next = Spawn(template, 0, 0, 30);
		float z = enemy.transform.position.z;
		// A downward swipe starts the attack, as SwipeTests checks.
		Swipe(0, -100);
		Frames(40);
		Assert.True(PONMenu.playing);
		Assert.Equal(5f, UpdaterScript.carSpeed);
		// The moved column is the least z the killed container must gain; 0.01 absorbs float
		// drift.
		Assert.True(enemy.transform.position.z >= z + moved - 0.01f);
		string printed = Printed();
		// The fall column names the hero clip that marks the run ending for this enemy kind, so it
		// must be absent after a kill.
		Assert.DoesNotContain("Hero animates " + fall, printed);
		Assert.Contains(enemy.name + " " + death, printed);

		// The kill leaves the next one of its kind, met once the attack is over, to end the run.
		enemy = next;
		z = enemy.transform.position.z;
		Frames(100);
		Assert.False(PONMenu.playing);
		// The copy met after the attack is compared to 0 decimals, so it must not have been pushed
		// along z.
		Assert.Equal(z, enemy.transform.position.z, 0);
		Assert.Contains("Hero animates " + fall, Printed());
	}

	[Fact]
	public void RobotLetsAJetpackingHeroPass()
	{
		StartRun();
		UpdaterScript.jetpacking = true;
		Spawn("erobot", 0, 0, 4);
		Frames(30);
		Assert.True(PONMenu.playing);
	}

	[Fact]
	public void OuterTriggersPlayTheAttackOnceAsTheHeroComes()
	{
		StartRun();
		Spawn("builttank", 0, 0, 9);
		Frames(15);
		Assert.Equal(1, Count(Printed(), "dog outer animates attack"));

		StartRun();
		Spawn("epa_drone", 0, 0, 9);
		Frames(15);
		string printed = Printed();
		// The drone may play either attack clip, so the sum of the two must be exactly one.
		Assert.Equal(1, Count(printed, "epa_drone(Clone) animates Attack") + Count(printed, "epa_drone(Clone) animates Attack2"));
	}

	[Fact]
	public void LionPawsSoundsAndKillerDestroysOnlyBeyondTheirMarks()
	{
		Load("Game");
		// Set on the template before any copy is spawned from it.
		Scenes.Objects["builttank"].Get<Killer>().lifeTime = 1;
		Frames(1);
		// This check runs before spawning, so any later paw line comes from the copies.
		Assert.DoesNotContain("plays sound paw", Printed());
		GameObject near = Spawn("builttank", 0, 0, 1000);
		GameObject far = Spawn("builttank", 0, 0, 1100);
		Frames(1);
		Assert.Equal(2, Count(Printed(), "builttank(Clone) plays sound paw"));
		Frames(60);
		Assert.True(near.live);
		// After 60 frames the copy at 1100 ahead is gone and the one at 1000 ahead is still live.
		Assert.False(far.live);
	}
}
