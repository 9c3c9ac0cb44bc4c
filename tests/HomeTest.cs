/*
 * Opens the Home scene and drives it with keys and clicks, checking the music source, which popups
 * are active, the stored music and sound settings, and the lines printed for notifications, ads
 * and opened links.
 */
using UnityEngine;
using ZalveLor.Encrypt;
using Xunit;

public class HomeTest : SceneTest {
	[Fact]
	public void HomeOpensWithItsMusicAndEscapeShowsTheExitPopupAndAnAd() {
		Program.Open("Home");

		Assert.True(Music().isPlaying);
		Assert.Equal("HomeBG", Music().clip.name);
		Assert.Contains("OneSignal: registered", output.ToString());
		// No ad line appears before Escape, so the banner line checked below comes from the exit
		// popup and not from opening the scene.
		Assert.DoesNotContain("Ad:", output.ToString());

		// key Escape holds the key for one frame and then releases it.
		Program.Run("key Escape");

		Assert.True(HomeScene.Instance.popupExit.activeSelf);
		Assert.Contains("Ad: a big banner would be shown", output.ToString());
	}

	[Fact]
	public void HomeButtonsShowTheirPopupsAndOpenTheStore() {
		Program.Open("Home");

		Program.Run("click HomeButton ButtonSetup");
		Assert.True(HomeScene.Instance.popupSetup.activeSelf);
		Assert.False(HomeScene.Instance.popupExit.activeSelf);

		Program.Run("click HomeButton ButtonExit");
		Assert.True(HomeScene.Instance.popupExit.activeSelf);
		Assert.Contains("Ad: a big banner would be shown", output.ToString());

		Program.Run("click HomeButton RateButton");
		Assert.Contains("OpenURL: market://details?id=com.example.spaceshooter", output.ToString());
	}

	//each setting goes between 1 and 2, and the home music stops while its setting is 1
	[Fact]
	public void SettingsToggleMusicAndSoundThenCloseAndOpenMoreGames() {
		string musicKey = EncryptManager.getInstance().decode("JRQaDQYzBAkQDQ==");
		string soundKey = EncryptManager.getInstance().decode("Ow4cCgEzBAkQDQ==");
		Program.Open("Home");
		Program.Run("click HomeButton ButtonSetup");

		Program.Run("click PopupSetting MusicButton");
		int music = PlayerPrefs.GetInt(musicKey);
		Assert.Contains(music, new[] { 1, 2 });
		// The music plays only while its setting is 2: a first click that leaves 1 has stopped the
		// home music, and the second click flips it back.
		Assert.Equal(music == 2, Music().isPlaying);
		Program.Run("click PopupSetting MusicButton");
		Assert.Equal(3 - music, PlayerPrefs.GetInt(musicKey));
		Assert.Equal(music == 1, Music().isPlaying);

		// The sound setting is read after the music clicks, so the expected flip holds whatever
		// value those clicks left.
		int sound = PlayerPrefs.GetInt(soundKey);
		Program.Run("click PopupSetting SoundButton");
		Assert.Equal(sound == 1 ? 2 : 1, PlayerPrefs.GetInt(soundKey));

		Program.Run("click PopupSetting MoreGameButton");
		Assert.Contains("OpenURL: https://play.google.com/store/apps/developer?id=Example+Studio", output.ToString());
		Program.Run("click PopupSetting BackButton");
		Assert.False(HomeScene.Instance.popupSetup.activeSelf);
	}
}
