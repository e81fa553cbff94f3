/*
 * Checks the menu, level select and world map: first-run defaults, the toggles, the ranking and ad
 * calls, which doors open, and which scene each choice loads, with and without the classic map.
 * Scene changes are read from the scene value after clicks, sent messages or waits.
 */
using Platform;
using Rooster;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// The main menu, level select and world map.
/// </summary>
public class ScreenTests : GameTest {
	[Fact]
	public void MenuSetsUpTheFirstRunAndPlays() {
		Start();
		// A first run sets 3 lives, level 0 of 1 and the small status, with the banner on.
		Assert.Equal("sp_music_menu", Value("music"));
		Assert.Equal("on", Value("banner"));
		Assert.Equal("3", Value("lives"));
		Assert.Equal("0/1", Value("level"));
		Assert.Equal("Small", Value("status"));
		// Play does not load at once: the menu is still shown, and the level list follows 0.2 s
		// later.
		Do("click btnPlay");
		Assert.Equal("MenuScene", Value("scene"));
		Do("wait 0.2");
		Assert.Equal("LevelScene", Value("scene"));
	}

	[Fact]
	public void MenuTogglesMusicAndSound() {
		Start();
		// Each toggle swaps between the two sprite names its button was given. The choice survives
		// reloading the menu.
		Do("click btnMusic");
		Assert.Equal("-", Value("music"));
		Assert.Equal("music_disable", Sprite("btnMusic"));
		Do("click btnSound");
		Assert.Equal("sound_disable", Sprite("btnSound"));
		Do("click btnMusic");
		Assert.Equal("sp_music_menu", Value("music"));
		Assert.Equal("", Value("sounds"));
		Assert.Equal("music_enable", Sprite("btnMusic"));
		Load("MenuScene");
		Assert.Equal("music_enable", Sprite("btnMusic"));
		Assert.Equal("sound_disable", Sprite("btnSound"));
	}

	[Fact]
	public void MenuRanksInvitesAndQuits() {
		Start();
		// The board opens 0.2 s after the click.
		Do("click btnRank");
		Assert.False(GPSManager.Instance.boardShown);
		Do("wait 0.2");
		Assert.True(GPSManager.Instance.boardShown);
		Do("click btnFacebook");
		Assert.Equal(1, RoosterFacebookManager.Instance.invites);
		Assert.Equal("smb_click", Value("sounds"));
		Assert.False(Host.quit);
		Do("key Escape");
		Assert.True(Host.quit);
	}

	[Fact]
	public void MenuRunsTheFirstRunOnlyOnceUnlessDataIsCleared() {
		Start();
		GameSharePref.SetLife(1);
		// The first-run defaults are not applied again on a second load, so lives stay 1.
		Load("MenuScene");
		Assert.Equal("1", Value("lives"));
		SceneManager.LoadScene("MenuScene");
		EngineHost.Frame();
		// Setting clearData resets them on the next frame, giving 3 lives.
		Object.FindObjectOfType<MenuManager>().clearData = true;
		EngineHost.Frame();
		Assert.Equal(3, GameSharePref.GetLife());
	}

	[Fact]
	public void LevelSelectOpensDoorsUpToTheMaxLevel() {
		Start();
		// After passing level 2, doors 1 to 3 are open and numbered, and door 4 is locked with its
		// label hidden.
		GameSharePref.Passlevel(2);
		Load("LevelScene");
		Assert.Equal(32, Count("Door"));
		Assert.Equal("item_level", Get<UISprite>("Door#3").spriteName);
		Assert.Equal("3", Host.Find("Door#3").transform.Find("Label").GetComponent<UILabel>().text);
		Assert.Equal("item_level_unlock", Get<UISprite>("Door#4").spriteName);
		Assert.False(Host.Find("Door#4").transform.Find("Label").gameObject.activeSelf);
		// The ninth of 32 doors starts the second row of eight.
		Assert.Equal(new Vector3(0, -200, 0), Host.Find("Door#9").transform.localPosition);
		// A locked door only clicks. An open one loads its level and makes it current.
		Do("click Door#4");
		Assert.Equal("smb_click", Value("sounds"));
		Do("wait 0.1");
		Assert.Equal("LevelScene", Value("scene"));
		Do("click Door#3");
		Assert.Equal("Level3", Value("scene"));
		Assert.Equal("3/3", Value("level"));
	}

	[Fact]
	public void LevelSelectUsesTheOtherScenesOffTheClassicMap() {
		Start();
		GameSharePref.Passlevel(4);
		Do("remote mapClassic false", "load LevelScene");
		// Off the classic map, door 2 loads Level_a2 but door 5 still loads Level5. Scenes accepts
		// only Level_a1 to Level_a3.
		Do("click Door#2");
		Assert.Equal("Level_a2", Value("scene"));
		Load("LevelScene");
		Do("click Door#5");
		Assert.Equal("Level5", Value("scene"));
		Load("LevelScene");
		Do("send StageScene OnClickExit");
		Assert.Equal("MenuScene", Value("scene"));
	}

	[Fact]
	public void MapShowsStageAndLivesAndPlaysTheMaxLevel() {
		Start();
		GameSharePref.SetCurrentLevel(2);
		GameSharePref.Passlevel(3);
		Load("MapScene");
		// Shows current stage 2 and three lives, with no music.
		Assert.Equal("STAGE 2", Value("TxtWorld1"));
		Assert.Equal("X3", Value("TxtLife"));
		Assert.Equal("-", Value("music"));
		Do("send MapGameScene OnClickRank");
		Assert.Equal("rank", Value("ads"));
		Assert.Equal("smb_click", Value("sounds"));
		// Play loads the level after the highest one passed: 4 after passing 3.
		Do("send MapGameScene OnClickPlay");
		Assert.Equal("Level4", Value("scene"));
		Assert.Equal("4/4", Value("level"));
	}

	[Fact]
	public void MapGoesToTheMenuAndOffTheClassicMap() {
		Start();
		Do("remote mapClassic false", "load MapScene");
		// Off the classic map, a fresh run plays Level_a1.
		Do("send MapGameScene OnClickPlay");
		Assert.Equal("Level_a1", Value("scene"));
		Load("MapScene");
		// Going to the menu shows the menu ad.
		Do("send MapGameScene OnClickMenu");
		Assert.Equal("MenuScene", Value("scene"));
		Assert.Equal("menu", Value("ads"));
	}
}
