/*
 * Opens the Game scene through the host program and checks the HUD labels, pausing by key or
 * button, the background's scroll and wrap, and the score counting up, by reading objects and the
 * printed output.
 */
using UnityEngine;
using Xunit;

public class GameSceneTest : SceneTest {
	[Fact]
	public void GameOpensWithItsHudFilledAndLooksUpTheLevelData() {
		Program.Open("Game");
		MainScene main = MainScene.Instance;

		foreach (UILabel label in new[] { main.lHpPlayer, main.lnumLifePlayer, main.lnumLevel, main.lnumScore })
			Assert.False(string.IsNullOrEmpty(label.text));
		// The life and level labels must end with the values the cache holds, so both sides come
		// from the same saved state.
		Assert.EndsWith(CacheGame.GetNumberLifePlayer().ToString(), main.lnumLifePlayer.text);
		Assert.EndsWith(CacheGame.GetCurrentLevel().ToString(), main.lnumLevel.text);
		//the level file's name is hidden, so it is not found
		Assert.Contains("(in LevelLoader.ParserDataFromTxtFile)", output.ToString());
	}

	[Theory]
	[InlineData("key Escape")]
	[InlineData("click MainButton PauseButtonClick")]
	public void PauseShowsThePopupAndStopsGameTime(string command) {
		Program.Open("Game");
		Transform background = GameObject.Find("Background").transform;

		Program.Run(command);
		float y = background.localPosition.y;
		// wait 1 runs 50 frames, but with timeScale at 0 each has a deltaTime of 0, so the
		// background keeps the y it had after the pause frame.
		Program.Run("wait 1");

		Assert.True(MainScene.Instance.popupPause.activeSelf);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(y, background.localPosition.y);
	}

	[Fact]
	public void BackgroundScrollsDownAndWrapsToTheTop() {
		Program.Open("Game");
		Transform background = GameObject.Find("Background").transform;
		float y = background.localPosition.y;

		// wait 1 runs 50 frames of 0.02 seconds, so the background should drop about 1.26 in one
		// second of game time, checked to two decimals.
		Program.Run("wait 1");
		Assert.Equal(y - 1.26f, background.localPosition.y, 2);

		background.localPosition = new Vector3(0, 0.01f, 0);
		// wait 0.02 runs a single frame, enough to carry the background from 0.01 past zero and on
		// to 28.8.
		Program.Run("wait 0.02");
		Assert.Equal(28.8f, background.localPosition.y);
	}

	[Fact]
	public void ScoreLabelCountsUpToTheNewTotal() {
		Program.Open("Game");
		MainScene main = MainScene.Instance;

		main.StartAddScore(50);
		Program.Run("wait 0.02");
		Assert.EndsWith("15", main.lnumScore.text);

		Program.Run("wait 1");
		Assert.EndsWith("50", main.lnumScore.text);
		Assert.Equal(50, main.numScore);
	}
}
