/*
 * Drives the Menu and GameOver scenes with raw touch lines. It checks the button labels, the
 * AudioListener volume, the PlayerPrefs keys, and the printed LoadLevel, OpenURL and Quit lines.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void VolumeTogglesTheSoundAndStoresIt()
	{
		Load("Menu");
		// One frame passes before the touch, as in every test here.
		Input("wait 1", "began 400 100", "ended 400 100");
		Assert.Equal("Sound : OFF", Scenes.Text("volButton"));
		Assert.Equal(0f, AudioListener.volume);
		Assert.Equal(1, PlayerPrefs.GetInt("volumeKey"));
		Tap(400, 100);
		Assert.Equal("Sound : ON", Scenes.Text("volButton"));
		Assert.Equal(1f, AudioListener.volume);
		Assert.Equal(0, PlayerPrefs.GetInt("volumeKey"));
	}

	[Fact]
	public void ScoreLabelShowsTheHighScore()
	{
		PlayerPrefs.SetInt("High_Score", 120);
		Load("Menu");
		Assert.Equal("120", Scenes.Text("guiScore"));
	}

	[Fact]
	public void ButtonsLoadOpenAndQuitWhenATouchBeginsOnThem()
	{
		Load("Menu");
		// Only began phases are sent, so a touch's beginning alone must trigger each button.
		Input("wait 1", "began 400 250", "began 400 400", "began 150 100", "began 650 100");
		string printed = Printed();
		Assert.Equal(1, Count(printed, "LoadLevel loading"));
		Assert.Equal(1, Count(printed, "LoadLevel Game"));
		Assert.Equal(1, Count(printed, "OpenURL market://details?id=com.example.game"));
		Assert.Equal(1, Count(printed, "Quit"));
	}

	[Fact]
	public void TouchesOffTheButtonsHeldOrWithTwoFingersDoNothing()
	{
		Load("Menu");
		// The first touch is off the buttons, the next two are on buttons but in moved and
		// stationary phases, and the last line holds two fingers at once.
		Input("wait 1", "began 10 10", "moved 400 250", "stationary 400 100", "began 400 250 began 400 100");
		Assert.DoesNotContain("LoadLevel", Printed());
		Assert.Equal("Sound : ON", Scenes.Text("volButton"));
	}

	[Fact]
	public void GameOverShowsThisScoreAndLoadsLevels()
	{
		PlayerPrefs.SetInt("This_Score", 96);
		Load("GameOver");
		Assert.Equal("96", Scenes.Text("guiScore"));
		Input("wait 1", "began 300 150", "ended 300 150");
		// The one tap's began and ended lines together are expected to give two loading lines.
		Assert.Equal(2, Count(Printed(), "LoadLevel loading"));
		Input("began 500 150");
		Assert.Equal(1, Count(Printed(), "LoadLevel Menu"));
	}
}
