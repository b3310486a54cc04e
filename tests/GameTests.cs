using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests : SceneTest
{
	[Fact]
	public void StartButtonBeginsLevelOne () {
		Click("/Menu/Start/Button");

		Assert.Null(GameObject.Find("/Menu/Start"));
		Assert.NotNull(GameObject.Find("/Game"));
		Assert.Equal("Level 1", Get<Text>("/Menu/Level/Text").text);
		Assert.Equal("0/3", Get<Text>("/Menu/Level/Points/Text").text);
		Assert.Contains("sound Click", output.ToString());

		Wait(2.1f);
		Assert.Null(GameObject.Find("/Menu/Level"));
		Assert.Equal("0/3", Score);
		Assert.Equal(GameBehaviour.GameState.RUNNING, Get<GameBehaviour>("/Game").State);
	}
}
