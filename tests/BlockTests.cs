/*
 * Checks what each block in the sample level does when hit from below: bouncing, breaking, paying
 * coins, releasing items, and switching to the used sprite atlas/7. Each test starts Level1,
 * drives hits and waits through Do, and reads score, coins, sounds, counts and sprite names.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The blocks the player's head hits from below.
/// </summary>
public class BlockTests : GameTest {
	[Fact]
	public void SmallPlayerBumpsTheBrickAndKnocksOffTheEnemyOnTop() {
		Start("Level1");
		// The first hit, with Nam on top, knocks Nam off for 100. The two hits right after add
		// nothing.
		Do("hit Brick Nam", "hit Brick", "hit Brick");
		Assert.Equal("100", Value("score"));
		// The brick is still raised above its rest height of 2.5, and it is back there a second
		// later.
		Assert.True(Pos("Brick").y > 2.5f);
		Assert.Equal(new Vector2(0, 4), Get<Rigidbody2D>("Nam").velocity);
		Do("wait 1");
		Assert.Equal(2.5f, Pos("Brick").y);
		Assert.Equal(0, Count("Nam"));
		// With nothing on top, the small player's hit only bumps.
		Do("hit Brick");
		Assert.Equal("smb_bump", Value("sounds"));
		Assert.Equal("100", Value("score"));
	}

	[Fact]
	public void BigPlayerBreaksTheBrickIntoFourFragmentsAndTakesTheCoinOnTop() {
		Start("Level1");
		// Big status makes the same brick break instead of bounce.
		GameSharePref.SetMarioStatus("Big");
		Do("hit Brick Coin", "hit Brick");
		Assert.Equal("smb_coin,smb_breakblock", Value("sounds"));
		Assert.Equal("1", Value("coins"));
		Assert.Equal(0, Count("Brick") + Count("Coin"));
		// Pool_Break_2 flies up and to the left. All four fragments are out, and they are gone two
		// seconds later.
		Assert.Equal(new Vector2(-2, 4), Get<Rigidbody2D>("Pool_Break_2").velocity);
		Assert.Equal(4, Count("Pool_Break_1") + Count("Pool_Break_2") + Count("Pool_Break_3") + Count("Pool_Break_4"));
		Do("wait 2");
		Assert.Equal(0, Count("Pool_Break_1"));
	}

	[Fact]
	public void CoinBlocksPayOncePerBounceUntilStone() {
		Start("Level1");
		// The second hit comes during the bounce and pays nothing, so there is one coin and the
		// block still shows atlas/1.
		Do("hit CoinBlock", "hit CoinBlock", "wait 0.3");
		Assert.Equal("1", Value("coins"));
		Assert.Equal("atlas/1", Sprite("CoinBlock"));
		Do("hit CoinBlock", "wait 0.3", "hit CoinBlock");
		Assert.Equal("2", Value("coins"));
		// Two coins from the block give 400.
		Assert.Equal("400", Value("score"));
		Assert.Equal("atlas/7", Sprite("CoinBlock"));
		// BrickCoin pays 3, one per bounced hit, so the fourth hit adds nothing: 2 + 3 = 5.
		for (int i = 0; i < 4; i++) Do("hit BrickCoin", "wait 0.3");
		Assert.Equal("5", Value("coins"));
		Assert.Equal("atlas/7", Sprite("BrickCoin"));
	}

	[Fact]
	public void HiddenCoinBlockShowsItselfOnTheFirstHit() {
		Start("Level1");
		Assert.False(Get<BoxCollider2D>("HiddenCoin").enabled);
		Do("hit HiddenCoin");
		Assert.True(Get<MeshRenderer>("HiddenCoin").enabled);
		Assert.True(Get<BoxCollider2D>("HiddenCoin").enabled);
		Assert.Equal("1", Value("coins"));
		// The block pays only once, then shows atlas/7.
		Do("wait 0.3", "hit HiddenCoin");
		Assert.Equal("1", Value("coins"));
		Assert.Equal("atlas/7", Sprite("HiddenCoin"));
	}

	[Fact]
	public void MushroomBlocksGiveOneMushroom() {
		Start("Level1");
		// Three blocks give three appear sounds, and HiddenMushroom shows itself.
		Do("hit BrickMushroom", "hit CoinMushroom", "hit HiddenMushroom", "wait 0.2");
		Assert.Equal("smb_powerup_appears,smb_powerup_appears,smb_powerup_appears", Value("sounds"));
		Assert.True(Get<MeshRenderer>("HiddenMushroom").enabled);
		// Two more hits give no extra mushroom. The poison count of 2 is one from BrickMushroom
		// and one from HiddenMushroom.
		Do("hit BrickMushroom", "wait 1.5", "hit BrickMushroom", "wait 1.5");
		Assert.Equal(2, Count("Pool_Mushroom_Poison"));
		Assert.Equal(1, Count("Pool_Mushroom_Life"));
		Assert.Equal("atlas/7", Sprite("CoinMushroom"));
	}

	[Fact]
	public void PoisonBlocksGiveABigPlayerAFlower() {
		Start("Level1");
		// With Fire status, both poison blocks give a flower, while the life block still gives a
		// mushroom.
		GameSharePref.SetMarioStatus("Fire");
		Do("hit BrickMushroom", "hit CoinMushroom", "hit HiddenMushroom", "wait 1.5");
		Assert.Equal(2, Count("Pool_Flower"));
		Assert.Equal(1, Count("Pool_Mushroom_Life"));
		Assert.Equal(3.1f, Pos("Pool_Flower").y, 3);
	}

	[Fact]
	public void StarBlocksReleaseAStarThatMoves() {
		Start("Level1");
		Do("hit BrickStar", "hit CoinStar", "hit HiddenStar", "wait 1.3");
		Assert.Equal(3, Count("Pool_Star"));
		Assert.True(Get<MeshRenderer>("HiddenStar").enabled);
		float x = Pos("Pool_Star").x;
		Do("wait 0.2");
		// 0.4 in 0.2 s means the star moves 2 units a second.
		Assert.Equal(x + 0.4f, Pos("Pool_Star").x, 2);
		Assert.Equal("atlas/7", Sprite("BrickStar"));
	}

	[Fact]
	public void VineBlockPaysACoinAndShowsTheVineOnce() {
		Start("Level1");
		// The vine starts inactive because Scenes removes it from roots.
		Assert.Equal(0, Count("Vine"));
		// Two hits show the vine once and pay one coin.
		Do("hit BrickTree", "wait 0.3", "hit BrickTree");
		Assert.Equal(1, Count("Vine"));
		Assert.Equal("1", Value("coins"));
		Assert.Equal("atlas/7", Sprite("BrickTree"));
	}

	[Fact]
	public void CoinBlockPaysTheCoinOnTopOnlyOnce() {
		Start("Level1");
		// The coin on top counts once, plus CoinBlock's 2, for a total of 3.
		Do("hit CoinBlock Coin", "hit CoinBlock", "wait 0.3", "hit CoinBlock");
		Assert.Equal("3", Value("coins"));
	}

	[Fact]
	public void BlockIsStoneOnlyOnceUsed() {
		Start("Level1");
		// IsStone turns true once the block has been used.
		Assert.False(Get<I_BrickTree>("BrickTree").IsStone());
		Do("hit BrickTree", "wait 0.3");
		Assert.True(Get<I_BrickTree>("BrickTree").IsStone());
	}
}
