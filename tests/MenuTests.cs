using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void VolumeTogglesTheSoundAndStoresIt()
	{
		Load("Menu");
		Input("wait 1", "began 400 100", "ended 400 100");
		Assert.Equal("Sound : OFF", Scenes.Text("volButton"));
		Assert.Equal(0f, AudioListener.volume);
		Assert.Equal(1, PlayerPrefs.GetInt("volumeKey"));
		Tap(400, 100);
		Assert.Equal("Sound : ON", Scenes.Text("volButton"));
		Assert.Equal(1f, AudioListener.volume);
		Assert.Equal(0, PlayerPrefs.GetInt("volumeKey"));
	}
}
