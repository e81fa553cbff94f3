using AmberGame;
using UnityEngine;
using Xunit;

/// <summary>
/// Jobs 24 and 25: the sprite outline, and the sound names off the classic setting.
/// </summary>
public class LookTests : GameTest {
	[Fact]
	public void OutlineShowsWhileEnabledInItsColour() {
		Start();
		MaterialPropertyBlock block = new MaterialPropertyBlock();
		GameObject go = new GameObject("Outlined");
		SpriteRenderer sprite = go.AddComponent<SpriteRenderer>();
		SpriteOutline outline = go.AddComponent<SpriteOutline>();
		sprite.GetPropertyBlock(block);
		Assert.Equal(1f, block.GetFloat("_Outline"));
		outline.color = Color.black;
		Do("wait 0.02");
		sprite.GetPropertyBlock(block);
		Assert.Equal(Color.black, block.GetColor("_OutlineColor"));
		go.SetActive(false);
		sprite.GetPropertyBlock(block);
		Assert.Equal(0f, block.GetFloat("_Outline"));
	}

	[Fact]
	public void SoundNamesTakeTheSuffixOffClassic() {
		Start();
		AmberExecute.Instance.classic = false;
		Load("Level1");
		Assert.Equal("sp_music_up_c", Value("music"));
		LevelManager.Instance.UpdateScore(10000);
		line = Host.State();
		Assert.Equal("smb_1-up_c", Value("sounds"));
	}
}
