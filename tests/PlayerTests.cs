/*
 * Moves the character into the finish, vine, camera point, pipe, springboard and enemies. Each
 * test checks where the character and camera end up, plus score, status, lives and scene. Expected
 * positions follow the placement in Scenes.Level, such as VineTop, PipeExit and CameraTarget.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The finish flag, vine, camera point, pipe, springboard, and the player hurt.
/// </summary>
public class PlayerTests : GameTest {
	[Fact]
	public void FinishScoresByHeightLowersTheFlagWalksOffAndWins() {
		Start();
		GameSharePref.SetCurrentLevel(1);
		Load("Level1");
		// Touching the pole at height 3.5 scores 750, counted once for the two touches.
		Host.Find("Character").transform.position = new Vector3(70, 3.5f, 0);
		Do("touch Finish", "touch Finish");
		Assert.Equal("750", Value("score"));
		Assert.Equal("-", Value("music"));
		Assert.True(Mario.Instance.marioPlayer.isFinish);
		Assert.False(Mario.Instance.character.enabled);
		// The flag drops from y 5 to 1, and the character is lowered with it.
		Do("wait 1.6");
		Assert.Equal("win", Value("ads"));
		Assert.Equal("smb_stage_clear", Value("sounds"));
		Assert.Equal(1, Pos("Flag").y, 2);
		Assert.Equal(1, Pos("Character").y, 2);
		// The fireworks are shown and the character is gone by 4.8 s. The level list follows at
		// 8.4 s, stored as Timer1 8.
		Do("wait 3.2");
		Assert.Equal(3, Count("Firework"));
		Assert.Equal(0, Count("Character"));
		Do("wait 3.6");
		Assert.Equal("LevelScene", Value("scene"));
		Assert.Equal("1/2", Value("level"));
		Assert.Equal(8, PlayerPrefs.GetInt("Timer1"));
	}

	[Fact]
	public void FinishGivesAHundredAtTheFootOfThePole() {
		Start("Level1");
		// At the foot, y 0.5, the pole gives 100.
		Do("touch Finish");
		Assert.Equal("100", Value("score"));
	}

	[Fact]
	public void VineTakesThePlayerAndCameraUp() {
		Start("Level1");
		// The vine lifts the character and camera to VineTop and hides the background.
		Do("hit BrickTree", "touch Vine");
		Assert.Equal(new Vector3(22, 13.5f, 0), Pos("Character"));
		Assert.Equal(new Vector3(22, 13.5f, 0), Pos("Camera"));
		Assert.Equal(0, Count("Bg"));
	}

	[Fact]
	public void VineDownShowsTheBackground() {
		Start("Level1");
		Do("hit BrickTree");
		Get<Vine>("Vine").type = PipeType.Down;
		Do("touch Vine");
		Assert.Equal(1, Count("Bg"));
		Assert.Equal("sp_music_up", Value("music"));
	}

	[Fact]
	public void CameraPointMovesTheCamera() {
		Start("Level1");
		Do("touch CameraPoint");
		// The camera goes to CameraTarget at (75 + 10, 0.5 + 4), and the character stays put.
		Assert.Equal(new Vector3(85, 4.5f, 0), Pos("Camera"));
		Assert.Equal(new Vector3(0, 0.5f, 0), Pos("Character"));
	}

	[Fact]
	public void PipeTakesThePlayerDownWithTheDownKey() {
		Start("Level1");
		// The down key does nothing before the character touches the pipe or after it leaves.
		Do("key DownArrow", "touch Pipe", "leave Pipe", "key DownArrow");
		Assert.Equal(new Vector3(0, 0.5f, 0), Pos("Character"));
		Do("touch Pipe", "key DownArrow");
		Assert.Equal("smb_pipe", Value("sounds"));
		Assert.Equal("sp_music_down", Value("music"));
		Assert.Equal(0, Count("Bg"));
		// Down the pipe to PipeExit, with down music and the background hidden.
		Assert.Equal(new Vector3(100, 5, 0), Pos("Character"));
		Assert.Equal(new Vector3(100, 5, 0), Pos("Camera"));
		// An Up pipe shows the background again, and a Castle pipe plays castle music.
		Get<PipeDown>("Pipe").type = PipeType.Up;
		Do("touch Pipe", "key DownArrow");
		Assert.Equal(1, Count("Bg"));
		Get<PipeDown>("Pipe").type = PipeType.Castle;
		Do("touch Pipe", "key DownArrow");
		Assert.Equal("sp_music_castle", Value("music"));
	}

	[Fact]
	public void SpringboardLaunchesOncePerTouch() {
		Start("Level1");
		Do("touch JumpPop");
		Assert.Equal(4, Mario.Instance.character.DefaultAirMovement.jumpHeight);
		Assert.Equal("pop", Clip("JumpPop"));
		Mario.Instance.character.DefaultAirMovement.jumpHeight = 0;
		// A second touch right away does nothing. After 0.1 s the springboard works again.
		Do("touch JumpPop");
		Assert.Equal(0, Mario.Instance.character.DefaultAirMovement.jumpHeight);
		Do("wait 0.1", "touch JumpPop");
		Assert.Equal(4, Mario.Instance.character.DefaultAirMovement.jumpHeight);
	}

	[Fact]
	public void HurtMakesABigPlayerSmallAndASmallOneDieOnce() {
		Start("Level1");
		GameSharePref.SetMarioStatus("Big");
		Do("touch Nam");
		Assert.Equal("Small", Value("status"));
		Assert.Equal("smb_pipe", Value("sounds"));
		Assert.Equal("3", Value("lives"));
		// Two hurts in a row cost only one life.
		Do("touch Nam", "touch FireBall");
		Assert.Equal("2", Value("lives"));
		Assert.True(Mario.Instance.marioPlayer.isDeath);
		Assert.False(Mario.Instance.character.enabled);
	}

	[Fact]
	public void StompCountsOnlyOnEnemiesThatCanDie() {
		Start("Level1");
		// Stomping the plant plays the stomp sound. Stomping Nam plays nothing and leaves it
		// there.
		Do("touch Plant Leg");
		Assert.Equal("smb_stomp", Value("sounds"));
		Do("touch Nam Leg");
		Assert.Equal("", Value("sounds"));
		Assert.Equal(1, Count("Nam"));
	}
}
