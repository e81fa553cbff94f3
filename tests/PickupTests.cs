/*
 * Checks the loose coin and the pooled mushroom, star and flower prefabs: what taking each one
 * gives, and how the moving ones move. Items come out of blocks through hit commands. Results are
 * read from status, lives, score, sounds and pool counts.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The coin, mushrooms, star and flower taken by the player's body.
/// </summary>
public class PickupTests : GameTest {
	[Fact]
	public void CoinIsCountedScoredAndShowsItsEffect() {
		Start("Level1");
		// The coin counts one and adds its 200. It leaves a Pool_Pickup_coin effect that is gone
		// within 0.5 s.
		Do("touch Coin");
		Assert.Equal("smb_coin", Value("sounds"));
		Assert.Equal("x1", Value("TxtCoin"));
		Assert.Equal("200", Value("score"));
		Assert.Equal(0, Count("Coin"));
		Assert.Equal(1, Count("Pool_Pickup_coin"));
		Do("wait 0.5");
		Assert.Equal(0, Count("Pool_Pickup_coin"));
	}

	[Fact]
	public void MushroomsWalkTurnAndGrowOrGiveALife() {
		Start("Level1");
		Do("hit BrickMushroom", "hit CoinMushroom", "wait 1.3");
		float x = Pos("Pool_Mushroom_Poison").x;
		Do("wait 0.2");
		// 0.2 in 0.2 s means the mushroom walks 1 unit a second, and it turns back within the next
		// second.
		Assert.Equal(x + 0.2f, Pos("Pool_Mushroom_Poison").x, 2);
		Do("wait 1");
		Assert.True(Pos("Pool_Mushroom_Poison").x < x + 1);
		Do("touch Pool_Mushroom_Poison");
		// Poison grows the small player and shows a HUD text. The life mushroom adds a life.
		Assert.Equal("Big", Value("status"));
		Assert.Equal("smb_powerup", Value("sounds"));
		Assert.Equal(1, Count("Pool_HudText"));
		Do("touch Pool_Mushroom_Life");
		Assert.Equal("4", Value("lives"));
		Assert.Equal("smb_1-up", Value("sounds"));
		// Two pickups worth 1000 each.
		Assert.Equal("2000", Value("score"));
		Assert.Equal(0, Count("Pool_Mushroom_Life") + Count("Pool_Mushroom_Poison"));
	}

	[Fact]
	public void StarBouncesAndMakesThePlayerInvincibleForTenSeconds() {
		Start("Level1");
		Do("hit BrickStar", "wait 1.3");
		// Placed on the ground, the star bounces up at 3 a second.
		Host.Find("Pool_Star").transform.position = new Vector3(16, 0.45f, 0);
		Do("wait 0.02");
		Assert.Equal(new Vector2(0, 3), Get<Rigidbody2D>("Pool_Star").velocity);
		Do("touch Pool_Star", "touch Turtle");
		int score = int.Parse(Value("score"));
		// While invincible, touching Nam scores its 100, the turtle is knocked up, and the fire
		// ball does no harm.
		Do("touch Nam", "touch FireBall");
		Assert.Equal("sp_music_star", Value("music"));
		Assert.Equal(0, Count("Pool_Star"));
		Assert.Equal("3", Value("lives"));
		Assert.Equal((score + 100).ToString(), Value("score"));
		Assert.Equal(new Vector2(0, 4), Get<Rigidbody2D>("Turtle").velocity);
		// After ten seconds the star music ends and the fire ball costs a life again.
		Do("wait 10");
		Assert.Equal(0, Count("Nam"));
		Assert.Equal("sp_music_up", Value("music"));
		Do("touch FireBall");
		Assert.Equal("2", Value("lives"));
	}

	[Fact]
	public void FlowerGivesFire() {
		Start("Level1");
		GameSharePref.SetMarioStatus("Big");
		// A poison block gives a big player a flower, and taking it gives Fire.
		Do("hit BrickMushroom", "wait 1.5", "touch Pool_Flower");
		Assert.Equal("Fire", Value("status"));
		Assert.Equal("smb_powerup", Value("sounds"));
		Assert.Equal(0, Count("Pool_Flower"));
	}
}
