/*
 * Covers the Game scene's run lifecycle. A tap at home starts a run. Buttons along y 430 go home,
 * pause, rate, open the shop or play again. Ending a run saves score and coins into PlayerPrefs
 * and raises High_Score only when it is beaten.
 */
using UnityEngine;
using Xunit;

public class RunTests : Play
{
	[Fact]
	public void TapReleasedAtHomeStartsARunAndATapDuringItStartsNothing()
	{
		Load("Game");
		UpdaterScript.score = 500;
		UpdaterScript.coincount = 7;
		// The touch only begins, so the run must not start until it ends.
		Input("wait 1", "began 400 200");
		Assert.False(PONMenu.playing);
		Input("ended 400 200");
		Assert.True(PONMenu.playing);
		Assert.Contains("Hero animates N-Run", Printed());
		Assert.Equal(0, UpdaterScript.score);
		Assert.Equal("0", Scenes.Text("score"));
		Assert.Equal("0", Scenes.Text("coins"));
		Assert.Equal(0, UpdaterScript.coincount);
		float z = At("Player").position.z;
		Frames(60);
		// 60 frames carry the player forwardSpeed units, compared to 2 decimals.
		Assert.Equal(z + myFirstPersonController.forwardSpeed, At("Player").position.z, 2);
		Tap(400, 200);
		// A tap during a run must start nothing, not even a camera turn.
		Assert.DoesNotContain("CAMERA ROTAT", Printed());
		Assert.True(At("Player").position.z > z + 10);
	}

	/// <summary>
	/// Fixes the score and coins the run ends with, taps the home button and runs a frame so it
	/// takes effect.
	/// </summary>
	private static void GoHome(int score, int coins)
	{
		UpdaterScript.score = score;
		UpdaterScript.coincount = coins;
		Tap(50, 430);
		Frames(1);
	}

	[Fact]
	public void HomeSavesTheRunAndRaisesOnlyAGreaterHighScore()
	{
		// Preset so the sum shows later: 120 + 30 coins = 150.
		PlayerPrefs.SetInt("Total_Coin", 120);
		StartRun();
		GoHome(0, 0);
		Assert.Contains("Android com.unity3d.player.UnityPlayer.currentActivity.Launch()", Printed());
		Assert.True(PONMenu.home);
		Assert.Equal(-1f, At("Player").position.z);
		// A run ending with score 0 shows no highscore label.
		Assert.DoesNotContain("highscore: ", string.Join("\n", Scenes.Screen()));

		Tap(400, 200);
		GoHome(40, 30);
		Assert.Equal(40, PlayerPrefs.GetInt("This_Score"));
		Assert.Equal(30, PlayerPrefs.GetInt("This_Coin_Score"));
		Assert.Equal(150, PlayerPrefs.GetInt("Total_Coin"));
		Assert.Equal(40, PlayerPrefs.GetInt("High_Score"));
		Assert.Contains("highscore: 40", Scenes.Screen());
		Assert.Contains("totalcoin: 150", Scenes.Screen());

		Tap(400, 200);
		// 24 is below the stored 40, so This_Score takes 24 and High_Score stays 40.
		GoHome(24, 0);
		Assert.Equal(24, PlayerPrefs.GetInt("This_Score"));
		Assert.Equal(40, PlayerPrefs.GetInt("High_Score"));
	}

	[Fact]
	public void PauseStopsTimeAndASecondTapResumes()
	{
		StartRun();
		Frames(10);
		Tap(750, 430);
		Assert.Equal("Resume", Scenes.Text("guiPause"));
		// With timeScale 0 the 30 frames below must leave z unchanged.
		Assert.Equal(0f, Time.timeScale);
		float z = At("Player").position.z;
		Frames(30);
		Assert.Equal(z, At("Player").position.z);
		Tap(750, 430);
		Assert.Equal("Pause", Scenes.Text("guiPause"));
		Frames(10);
		Assert.True(At("Player").position.z > z);
	}

	[Fact]
	public void RateOpensTheStoreAndShopShowsTheCoinsWithoutStartingARun()
	{
		PlayerPrefs.SetInt("Total_Coin", 75);
		Load("Game");
		Frames(1);
		Tap(150, 430);
		Assert.Contains("OpenURL market://details?id=com.example.game", Printed());
		Assert.False(PONMenu.playing);
		Tap(250, 430);
		Assert.False(PONMenu.playing);
		Assert.Equal("75", Scenes.Text("coingui"));
		// The shop swaps the main camera for the Shop Camera and hides the score labels.
		Assert.False(Camera.main.enabled);
		Assert.True(Scenes.Objects["Shop Camera"].active);
		Assert.Contains("coingui: 75", Scenes.Screen());
		Assert.DoesNotContain(Scenes.Screen(), label => label.StartsWith("score"));
	}

	[Fact]
	public void PlayAgainSavesTheRunThenStartsANewOneFromTheStart()
	{
		PlayerPrefs.SetInt("Total_Coin", 10);
		StartRun();
		Frames(60);
		UpdaterScript.coincount = 5;
		int score = UpdaterScript.score;
		Tap(550, 430);
		// The score may rise by up to one step of 8 between reading it and the tap.
		Assert.InRange(PlayerPrefs.GetInt("This_Score"), score, score + 8);
		Assert.Equal(5, PlayerPrefs.GetInt("This_Coin_Score"));
		// The stored coins are 10 + 5 = 15.
		Assert.Equal(15, PlayerPrefs.GetInt("Total_Coin"));
		Assert.Equal(PlayerPrefs.GetInt("This_Score"), PlayerPrefs.GetInt("High_Score"));
		Assert.Equal("0", Scenes.Text("score"));
		Assert.Equal(0, UpdaterScript.coincount);
		// The new run begins near z -1, the home position.
		Assert.InRange(At("Player").position.z, -1f, -0.5f);
		Assert.True(PONMenu.playing);
	}
}
