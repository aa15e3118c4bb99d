/*
 * Follows the track as the player runs. Each new segment must add one enemy from Items at a lane
 * and z derived from the segment, and coins, planes and the score label must follow. The speeds
 * are checked too, along with the reversed-camera phase that drops bombs and then lets enemies
 * come again.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class TrackTests : Play
{
	/// <summary>
	/// Indexed by UpdaterScript.previousitem.
	/// </summary>
	private static readonly string[] Items = { "fSpaceShooter", "epa_warrior", "epa_drone", "builttank", "builtbomber" };

	/// <summary>Spawned objects, as the copies of their templates.</summary>
	private static List<GameObject> Spawned(string template)
	{
		// Scans Engine.colliders, so only copies that have a collider are found.
		return Engine.colliders.Select(c => c.gameObject).Where(g => g.name == template + "(Clone)").ToList();
	}

	[Fact]
	public void TrackSpawnsEnemiesCoinsAndPlanesAndScores()
	{
		StartRun();
		// Pushes the reversed phase beyond the span this test runs.
		UpdaterScript.backwardsstart = 10000;
		// These colliders are disabled so that meeting the spawned enemies cannot end the run.
		foreach (string part in new[] { "Bip01 Pelvis", "Rooster_msh", "Spin" }) Scenes.Objects[part].collider.enabled = false;
		Swipe(-100, 0);
		UpdaterScript track = Script<UpdaterScript>("Player");
		var items = new List<int>();
		while (At("Player").position.z < 505)
		{
			int segment = track.previous;
			int before = Items.Sum(i => Spawned(i).Count);
			Frames(1);
			// Only a frame that changes previous has started a segment and spawned one enemy.
			if (track.previous == segment) continue;
			int item = track.previousitem;
			items.Add(item);
			Assert.Equal(before + 1, Items.Sum(i => Spawned(i).Count));
			GameObject enemy = Spawned(Items[item]).Last();
			Assert.Equal(item == 4 ? 0f : -3.5f, enemy.transform.position.x);
			// For example, segment 3 with item 2 places the enemy at z 200, and item 4 would place
			// it at 210.
			Assert.Equal(track.previous * 40 + (item == 4 ? 90 : 80), enemy.transform.position.z, 0);
			// The score is 8 per 2 units run; at z 101 it reads 8 * 50 = 400.
			Assert.Equal(8 * (int)(At("Player").position.z / 2) + "", Scenes.Text("score"));
		}
		Assert.Equal(12, items.Count);
		// No item kind follows itself.
		for (int i = 1; i < items.Count; i++) Assert.NotEqual(items[i - 1], items[i]);
		List<GameObject> coins = Spawned("builtCoin0");
		Assert.NotEmpty(coins);
		Assert.All(coins, coin => Assert.Equal(3.5f, coin.transform.position.x));
		// Each 50-unit band of z holds at most one coin.
		Assert.Equal(coins.Count, coins.Select(coin => (int)(coin.transform.position.z / 50)).Distinct().Count());
		Assert.Equal(2, Spawned("builtPlane2").Count);
		Assert.Equal(20f, myFirstPersonController.forwardSpeed);
		Assert.Equal(5f, UpdaterScript.carSpeed);

		// The faster speed reaches z 1005 sooner, and carSpeed must then read 25.
		myFirstPersonController.forwardSpeed = 40;
		RunUntil(() => At("Player").position.z > 1005, 2000);
		Assert.Equal(3, Spawned("builtPlane2").Count);
		Assert.Equal(40f, myFirstPersonController.forwardSpeed);
		Assert.Equal(25f, UpdaterScript.carSpeed);
	}

	[Fact]
	public void ReversedCameraAttackDropsBombsThenEndsAndEnemiesComeAgain()
	{
		StartRun();
		UpdaterScript.backwardsstart = 40;
		// With backwardsstart at 40, the reversal begins early in the run.
		Assert.True(RunUntil(() => UpdaterScript.backwards, 300));
		Assert.Contains("Main Camera animates cameratwist", Printed());
		Assert.True(RunUntil(() => !UpdaterScript.backwards, 3000));
		string printed = Printed();
		Assert.Contains("BOMB", printed);
		Assert.Contains("PA_ArchlightBomber animates flyaway", printed);
		Assert.Contains("Main Camera animates resetjet", printed);
		// Once the reversal ends, the next start is expected between 1040 and 1539.
		Assert.InRange(UpdaterScript.backwardsstart, 1040, 1539);
		int enemies = Items.SelectMany(Spawned).Count();
		Assert.True(RunUntil(() => Items.SelectMany(Spawned).Count() > enemies, 400));
	}
}
