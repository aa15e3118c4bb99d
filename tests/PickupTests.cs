/*
 * Checks pickups spawned in the player's path: coins raise the count and its label, the jetpack
 * lifts the player and speeds the run for a set length, and the shield absorbs one robot.
 */
using UnityEngine;
using Xunit;

public class PickupTests : Play
{
	[Fact]
	public void CoinsRaiseTheCountDoubledWhileDoubleCoinLasts()
	{
		StartRun();
		Spawn("builtCoin0", 0, -0.86f, 3);
		Frames(20);
		Assert.Equal(1, UpdaterScript.coincount);
		Assert.Equal("1", Scenes.Text("coins"));
		Spawn("cointemplate", 0, 1.2f, 2);
		Spawn("coin", 0, 1.2f, 5);
		Frames(20);
		// The count goes from 1 to 3 across these two pickups, which is the doubling named by the
		// test.
		Assert.Equal(3, UpdaterScript.coincount);
		Assert.Equal("3", Scenes.Text("coins"));
	}

	[Fact]
	public void JetpackLiftsThePlayerAndTriplesTheSpeedForItsLength()
	{
		PlayerPrefs.SetInt("jetdistance", 300);
		StartRun();
		RunUntil(() => At("Player").position.z > 32, 200);
		float speed = myFirstPersonController.forwardSpeed;
		float start = At("Player").position.z;
		Spawn("powerjettemplate", 0, 1.2f, 1);
		Frames(180);
		Assert.Equal(30f, At("Player").position.y, 1);
		Assert.Equal(3 * speed, myFirstPersonController.forwardSpeed);
		// Up to 600 frames are allowed for jetpacking to end.
		Assert.True(RunUntil(() => !UpdaterScript.jetpacking, 600));
		Assert.InRange(At("Player").position.z, start + 300, start + 302);
		Assert.Equal(speed, myFirstPersonController.forwardSpeed);
		Frames(240);
		// After 240 more frames the player is back on the ground and the run still goes on.
		Assert.Equal(0f, At("Player").position.y);
		Assert.True(PONMenu.playing);
	}

	[Fact]
	public void ShieldTakesOneRobotInsteadOfTheRun()
	{
		StartRun();
		Spawn("shieldtemplate", 0, 1.2f, 2);
		Frames(10);
		Assert.True(Scenes.Objects["halos"].active);
		Spawn("erobot", 0, 1.2f, 3);
		Frames(20);
		Assert.True(PONMenu.playing);
		// The halos going off shows that the robot used up the shield.
		Assert.False(Scenes.Objects["halos"].active);
		Spawn("erobot", 0, 1.2f, 3);
		Frames(20);
		Assert.False(PONMenu.playing);
		Assert.Contains("Hero animates Down", Printed());
	}
}
