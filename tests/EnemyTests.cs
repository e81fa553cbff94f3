/*
 * Drives each enemy and trap placed in Scenes.Level and checks its movement, facing, clip, and
 * what touching it costs. Movement is read from positions after timed waits, facing from the sign
 * of localScale, and damage from lives and status.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The turtle, shooter, plant, cannon, fire ball and the death area.
/// </summary>
public class EnemyTests : GameTest {
	[Fact]
	public void TurtleWalksTurnsBecomesAShellAndIsKicked() {
		Start("Level1");
		// Away from the camera the turtle stays at x 30. After touching the camera it walks left
		// at speed 1.
		Do("wait 1");
		Assert.Equal(30, Pos("Turtle").x);
		Do("touch Turtle Camera", "wait 1");
		Assert.Equal(29, Pos("Turtle").x, 1);
		// Three seconds later it has turned back: x is past 27.1 and its scale is flipped.
		Do("wait 3");
		Assert.True(Pos("Turtle").x > 27.1f);
		Assert.Equal(-1, Host.Find("Turtle").transform.localScale.x);
		// A stomp makes a shell with the defense clip. Touching the shell 0.3 s later kicks it
		// without losing a life.
		Do("touch Turtle Leg");
		Assert.Equal("smb_kick,smb_stomp", Value("sounds"));
		Assert.Equal("defense", Clip("Turtle"));
		float x = Pos("Turtle").x;
		Do("wait 0.3", "touch Turtle");
		Assert.Equal("3", Value("lives"));
		Do("wait 1");
		// The kicked shell covers about 3.06 in a second and knocks Nam for 100. Touching it while
		// it moves costs a life.
		Assert.Equal(x + 3.06f, Pos("Turtle").x, 1);
		Do("hit Turtle Nam");
		Assert.Equal("100", Value("score"));
		Do("touch Turtle");
		Assert.Equal("2", Value("lives"));
	}

	[Fact]
	public void StoppedShellWalksAgainAfterThreeSeconds() {
		Start("Level1");
		// Stomp, kick, then stomp the moving shell to stop it.
		Do("touch Turtle Camera", "touch Turtle Leg", "wait 0.3", "touch Turtle", "wait 0.3", "touch Turtle Leg");
		float x = Pos("Turtle").x;
		// The shell stays still for 2.9 s and is walking again by 3.1 s.
		Do("wait 2.9");
		Assert.Equal(x, Pos("Turtle").x);
		Assert.Equal("defense", Clip("Turtle"));
		Do("wait 0.2");
		Assert.Equal("walk", Clip("Turtle"));
		Assert.NotEqual(x, Pos("Turtle").x);
	}

	[Fact]
	public void ShooterTurnsToThePlayerInRangeAndFires() {
		Start("Level1");
		Do("wait 0.5");
		Assert.Equal(0, Count("Pool_BulletRuaNemRiu"));
		// At x 43, three right of the shooter, the character is in range: the shooter attacks
		// facing -1 and fires right of x 40.
		Host.Find("Character").transform.position = new Vector3(43, 0.5f, 0);
		Do("wait 0.1");
		Assert.Equal("attack", Clip("Shooter"));
		Assert.Equal(-1, Host.Find("Shooter").transform.localScale.x);
		Assert.True(Pos("Pool_BulletRuaNemRiu").x > 40);
		// Moving to x 37 turns the shooter back, and the second bullet leaves to the left.
		Host.Find("Character").transform.position = new Vector3(37, 0.5f, 0);
		Do("wait 0.4");
		Assert.Equal(1, Host.Find("Shooter").transform.localScale.x);
		Assert.True(Pos("Pool_BulletRuaNemRiu#2").x < 40);
		Do("touch Pool_BulletRuaNemRiu");
		Assert.Equal("2", Value("lives"));
		// Out of range the shooter goes idle, and no bullet beyond the two is made.
		Host.Find("Character").transform.position = Vector3.zero;
		Do("wait 0.5");
		Assert.Equal("idle", Clip("Shooter"));
		Assert.Equal(2, Count("Pool_BulletRuaNemRiu"));
	}

	[Fact]
	public void PlantMovesOnItsPathAndWaitsWhileTheFeetAreOnItsPipe() {
		Start("Level1");
		// While the leg is on the pipe the plant holds its height. After leaving, the plant moves
		// again within y 1 to 2.
		Do("wait 2.5", "touch PlantPipe Leg");
		float y = Pos("Plant").y;
		Do("wait 1");
		Assert.Equal(y, Pos("Plant").y);
		Do("leave PlantPipe Leg", "wait 0.3");
		Assert.NotEqual(y, Pos("Plant").y);
		Assert.InRange(Pos("Plant").y, 1, 2);
		Do("touch Plant");
		Assert.Equal("2", Value("lives"));
	}

	[Fact]
	public void CannonFiresBulletsThatFlyHurtAndGoBack() {
		Start("Level1");
		GameSharePref.SetMarioStatus("Big");
		// After 0.5 s there are two pooled bullets, the first about 1.5 left of the gun tip at
		// 49.5.
		Do("wait 0.5");
		Assert.Equal(2, Count("Pool_BulletCannon"));
		Assert.Equal(48f, Pos("Pool_BulletCannon").x, 1);
		GameObject first = Host.Find("Pool_BulletCannon");
		// A bullet makes a big player small, with the pipe sound.
		Do("touch Pool_BulletCannon");
		Assert.Equal("Small", Value("status"));
		Assert.Equal("smb_pipe", Value("sounds"));
		// The first bullet is inactive by 2.5 s. After the cannon is flipped, that same bullet is
		// active again right of 49.5.
		Do("wait 2.5");
		Assert.False(first.activeSelf);
		Host.Find("Cannon").transform.localScale = new Vector3(-1, 1, 1);
		Do("wait 0.4");
		Assert.True(first.activeSelf);
		Assert.True(first.transform.position.x > 49.5f);
	}

	[Fact]
	public void FireBallGoesUpAndDownItsPathAndHurts() {
		Start("Level1");
		Do("wait 0.2");
		// The fire ball has risen above its start at y 1, within its 3 unit path.
		Assert.InRange(Pos("FireBall").y, 1.01f, 4);
		Do("wait 2");
		// Its y scale is -1 after 2 s and back to 1 after 4 s.
		Assert.Equal(-1, Host.Find("FireBall").transform.localScale.y);
		Do("wait 2");
		Assert.Equal(1, Host.Find("FireBall").transform.localScale.y);
		Do("touch FireBall");
		Assert.Equal("2", Value("lives"));
	}

	[Fact]
	public void DeathAreaRemovesEnemiesAndKillsThePlayer() {
		Start("Level1");
		// Nam and the turtle are removed without points, while the shooter stays.
		Do("touch DeathArea Nam", "touch DeathArea Turtle", "touch DeathArea Shooter");
		Assert.Equal(0, Count("Nam") + Count("Turtle"));
		Assert.Equal(1, Count("Shooter"));
		Assert.Equal("0", Value("score"));
		// Two touches cost only one life and disable the character.
		Do("touch DeathArea", "touch DeathArea");
		Assert.Equal("2", Value("lives"));
		Assert.False(Mario.Instance.character.enabled);
	}
}
