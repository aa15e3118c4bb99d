/*
 * Tests how swipes from (400, 200) move the hero. An up swipe jumps, a down swipe attacks, and a
 * sideways swipe changes lanes at -3.5, 0 and 3.5, which swap while backwards. Short swipes, and
 * jumps or attacks while jetpacking, do nothing.
 */
using UnityEngine;
using Xunit;

public class SwipeTests : Play
{
	/// <summary>
	/// Used with IsPlaying to tell which clip is current.
	/// </summary>
	private static Animation Hero { get { return Scenes.Objects["Hero"].animation; } }

	private static float X { get { return At("Player").position.x; } }

	[Fact]
	public void UpJumpsWithItsSoundsOnce()
	{
		StartRun();
		// Clears what starting the run printed, so the counts below cover only the swipe.
		Printed();
		Swipe(0, 100);
		Frames(60);
		string printed = Printed();
		Assert.Equal(1, Count(printed, "Hero animates Jump"));
		Assert.Equal(1, Count(printed, "Player plays sound jump"));
		Assert.Equal(1, Count(printed, "Hero plays sound angry"));
	}

	[Fact]
	public void DownAttacksThenRunsOnRunningWithTheShield()
	{
		StartRun();
		Swipe(0, -100);
		Assert.True(Hero.IsPlaying("Attack"));
		Assert.Contains("Player plays sound sword", Printed());
		Frames(60);
		Assert.True(Hero.IsPlaying("N-Run"));
		// With the shield, the attack returns to Run instead of N-Run.
		UpdaterScript.doublelife = true;
		Swipe(0, -100);
		Frames(60);
		Assert.True(Hero.IsPlaying("Run"));
	}

	[Fact]
	public void SidewaysMovesOneLaneUpToTheOuterOneAndSwapsWhileBackwards()
	{
		StartRun();
		Swipe(-100, 0);
		Frames(10);
		Assert.Equal(-3.5f, X, 3);
		// A second left swipe from the outer lane stays at -3.5.
		Swipe(-100, 0);
		Frames(10);
		Assert.Equal(-3.5f, X, 3);
		Swipe(100, 0);
		Frames(10);
		Swipe(100, 0);
		Frames(10);
		Swipe(100, 0);
		Frames(10);
		// Three right swipes go -3.5 to 0 to 3.5, and the third stays there.
		Assert.Equal(3.5f, X, 3);
		// While backwards, right moves 3.5 to 0 and left moves back to 3.5.
		UpdaterScript.backwards = true;
		Swipe(100, 0);
		Frames(10);
		Assert.Equal(0f, X, 3);
		Swipe(-100, 0);
		Frames(10);
		Assert.Equal(3.5f, X, 3);
	}

	[Fact]
	public void ShortSwipesSwipesOffARunAndJumpsOrAttacksWhileJetpackingDoNothing()
	{
		Load("Game");
		Frames(1);
		Swipe(0, 100);
		// No run was started, yet an up swipe off a run starts one without a jump.
		Assert.True(PONMenu.playing);
		// This swipe travels only 50 pixels, so x stays at 0.
		Swipe(30, 40);
		Frames(10);
		Assert.Equal(0f, X);
		Assert.DoesNotContain("Hero animates Jump", Printed());
		UpdaterScript.jetpacking = true;
		Swipe(0, 100);
		Frames(10);
		Swipe(0, -100);
		Assert.DoesNotContain("Hero animates Jump", Printed());
		Assert.False(Hero.IsPlaying("Attack"));
	}

	[Fact]
	public void ASwipeWhoseEndAloneQualifiesStillActs()
	{
		StartRun();
		// The move covers only 30 pixels, but the end is 100 pixels up, so the jump must still
		// happen.
		Input("began 400 200", "moved 400 230", "ended 400 300");
		Assert.Contains("Hero animates Jump", Printed());
	}
}
