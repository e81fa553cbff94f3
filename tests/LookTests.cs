/*
 * Checks the outline values SpriteOutline writes for the menu title, and the _c suffix that music
 * and sound names take when classic is off.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The sprite outline, and the sound names off the classic setting.
/// </summary>
public class LookTests : GameTest {
	[Fact]
	public void OutlineShowsWhileEnabledInItsColour() {
		Start();
		Assert.Equal("1", Value("Title._Outline"));
		Assert.Equal("1,0.8,0,1", Value("Title._OutlineColor"));
		Get<SpriteOutline>("Title").color = Color.black;
		// A colour change shows after the next frame.
		Do("wait 0.02");
		Assert.Equal("0,0,0,1", Value("Title._OutlineColor"));
		// Deactivating the title turns the outline off.
		Host.Find("Title").SetActive(false);
		line = Host.State();
		Assert.Equal("0", Value("Title._Outline"));
	}

	[Fact]
	public void SoundNamesTakeTheSuffixOffClassic() {
		Start();
		Do("remote classic false", "load Level1");
		Assert.Equal("sp_music_up_c", Value("music"));
		// Reaching 10000 points plays the 1-up sound with the suffix too.
		LevelManager.Instance.UpdateScore(10000);
		line = Host.State();
		Assert.Equal("smb_1-up_c", Value("sounds"));
	}
}
