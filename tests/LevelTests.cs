/*
 * Checks LevelManager and the pause popup: HUD values, the timer, lives and score rules, win and
 * loss, background and music switching, the lever and boss, pause and reload. Tests call
 * LevelManager.Instance directly or drive clicks and waits. They read results from Host.State()
 * through line and Value.
 */
using Rooster;
using UnityEngine;
using Xunit;

/// <summary>
/// The level's state and the pause popup.
/// </summary>
public class LevelTests : GameTest {
	/// <summary>
	/// Valid only after a level has been loaded.
	/// </summary>
	static LevelManager Level { get { return LevelManager.Instance; } }

	[Fact]
	public void LevelShowsSavesCountsDownAndTimesOut() {
		Start();
		GameSharePref.SetScore(1234);
		GameSharePref.SetCoin(5);
		GameSharePref.SetCurrentLevel(3);
		Load("Level3");
		// 03:20 is 200 seconds.
		Assert.Equal("1234 x5 3 03:20", Value("TxtScore") + " " + Value("TxtCoin") + " " + Value("TxtWorld") + " " + Value("TxtTimer"));
		Assert.Equal("sp_music_up", Value("music"));
		Assert.Equal("off", Value("banner"));
		Assert.Equal("", Value("TxtTankyou"));
		Do("wait 1");
		Assert.Equal("03:19", Value("TxtTimer"));
		// After 200.9 s the timer shows 00:00 but lives are still 3. The timeout death comes
		// within the next 0.2 s.
		Do("wait 199.9");
		Assert.Equal("00:00", Value("TxtTimer"));
		Assert.Equal("3", Value("lives"));
		Do("wait 0.2");
		Assert.Equal("2", Value("lives"));
		// Death stops the music and disables the character. The lose ad follows after 1 s, and the
		// level list after 2 more.
		Assert.Equal("smb_mariodie", Value("sounds"));
		Assert.Equal("-", Value("music"));
		Assert.False(Mario.Instance.character.enabled);
		Do("wait 1");
		Assert.Equal("lose", Value("ads"));
		Do("wait 2");
		Assert.Equal("LevelScene", Value("scene"));
	}

	[Fact]
	public void CoinsAndTenThousandPointsGiveALife() {
		Start("Level1");
		Level.UpdateCoin();
		// 9900 + 300 = 10200 crosses 10000. That gives one life and the 1-up sound, and resets
		// ScoreLife to 0 while the score keeps 10200.
		Level.UpdateScore(9900);
		line = Host.State();
		Assert.Equal("x1 9900 3", Value("TxtCoin") + " " + Value("TxtScore") + " " + Value("lives"));
		Level.UpdateScore(300);
		line = Host.State();
		Assert.Equal("4", Value("lives"));
		Assert.Equal("smb_1-up", Value("sounds"));
		Assert.Equal(0, GameSharePref.GetScoreLife());
		Assert.Equal(10200, GameSharePref.GetScore());
	}

	[Fact]
	public void TheLastLifeOnlyReturnsToTheLevels() {
		Start();
		GameSharePref.SetLife(1);
		Load("Level1");
		// With one life, dying twice takes only that one. Lives go to 0 with no death sound, and
		// the music keeps playing.
		Mario.Instance.marioPlayer.Death();
		Mario.Instance.marioPlayer.Death();
		line = Host.State();
		Assert.Equal("0", Value("lives"));
		Assert.Equal("", Value("sounds"));
		Assert.Equal("sp_music_up", Value("music"));
		// No lose ad; the level list follows after 3 s.
		Do("wait 1.5");
		Assert.Equal("", Value("ads"));
		Assert.Equal("Level1", Value("scene"));
		Do("wait 1.5");
		Assert.Equal("LevelScene", Value("scene"));
	}

	[Fact]
	public void WinStoresTheTimeAndOpensTheNextLevel() {
		Start();
		GameSharePref.SetCurrentLevel(1);
		GameSharePref.SetCoin(7);
		Load("Level1");
		// Three seconds in, Win stores 3 as Timer1, opens level 2, and passes level 2 and 7 coins
		// to GPSManager.
		Do("wait 3");
		Level.Win();
		Do("wait 0.02");
		Assert.Equal("LevelScene", Value("scene"));
		Assert.Equal("1/2", Value("level"));
		Assert.Equal(3, PlayerPrefs.GetInt("Timer1"));
		Assert.Equal(2, GPSManager.Instance.level);
		Assert.Equal(7, GPSManager.Instance.coin);
	}

	[Fact]
	public void PipesSwitchBackgroundAndMusic() {
		Start("Level1");
		// PlayMusic gives down music while the background is hidden. ShowBG brings the background
		// back with up music.
		Level.HideBG();
		Assert.False(Level.bg.activeSelf);
		Level.PlayMusic();
		Assert.Equal("sp_music_down", Value("music", Host.State()));
		Level.ShowBG();
		Assert.True(Level.bg.activeSelf);
		Assert.Equal("sp_music_up", Value("music", Host.State()));
		// Castle music is replaced by down music on the next PlayMusic, even with the background
		// shown.
		Level.Castle();
		Assert.Equal("sp_music_castle", Value("music", Host.State()));
		Level.PlayMusic();
		Assert.Equal("sp_music_down", Value("music", Host.State()));
	}

	[Fact]
	public void TheLeverDropsTheStonesInTurnAndTheBossFalls() {
		Start("Level1");
		// The lever releases stone 1 at once. Stone 3 is released by 0.2 s, and the boss in the
		// death area shows THANK YOU.
		Do("touch Lever");
		Assert.False(Get<Rigidbody2D>("Stone#1").isKinematic);
		Assert.True(Get<Rigidbody2D>("Stone#2").isKinematic);
		Do("wait 0.2", "touch DeathArea Boss");
		Assert.False(Get<Rigidbody2D>("Stone#3").isKinematic);
		Assert.Equal("THANK YOU", Value("TxtTankyou"));
		// Stone 1 is gone 1 s after release, and the other two are gone 0.2 s later along with the
		// boss.
		Do("wait 0.8");
		Assert.Equal(2, Count("Stone"));
		Do("wait 0.2");
		Assert.Equal(0, Count("Stone"));
		Assert.Equal(0, Count("Boss"));
	}

	[Fact]
	public void PauseStopsTimeAndResumes() {
		Start("Level1");
		// While paused, time scale is 0, the timer is still 03:20 after 2 s, and the grid has
		// moved onto the screen.
		Do("click btnPause", "wait 2");
		Assert.Equal(0, Time.timeScale);
		Assert.Equal("03:20", Value("TxtTimer"));
		Assert.Equal(new Vector3(-0.6f, -2.49f, 10), Host.Find("PauseGrid").transform.localPosition);
		// Resuming runs the timer again and sends the grid back to (100, 100).
		Do("click btnPlay", "wait 1");
		Assert.Equal("03:19", Value("TxtTimer"));
		Assert.Equal(new Vector3(100, 100, 10), Host.Find("PauseGrid").transform.localPosition);
		// Leaving for the menu from pause restores time scale 1.
		Do("click btnPause", "click btnMenu");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("LevelScene", Value("scene"));
	}

	[Fact]
	public void PauseIsRefusedAfterFinishOrDeath() {
		Start("Level1");
		// Neither a finished nor a dead player can pause.
		Mario.Instance.marioPlayer.isFinish = true;
		Do("click btnPause");
		Mario.Instance.marioPlayer.isFinish = false;
		Mario.Instance.marioPlayer.isDeath = true;
		Do("click btnPause");
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void ReloadStartsTheLevelAgain() {
		Start();
		GameSharePref.SetCurrentLevel(3);
		Load("Level3");
		Do("click btnReload");
		Assert.Equal("Level3", Value("scene"));
		// With mapClassic off, reload goes to Level_a3, and the timer restarts at 03:20.
		Do("remote mapClassic false", "wait 1", "click btnReload");
		Assert.Equal("Level_a3", Value("scene"));
		Assert.Equal("03:20", Value("TxtTimer"));
	}

	/// <summary>
	/// Puts the given snapshot in line, as other tests do with Host.State(), then reads key.
	/// </summary>
	string Value(string key, string state) {
		line = state;
		return Value(key);
	}
}
