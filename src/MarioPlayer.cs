using Rooster;

/// <summary>
/// The player's body (the character's HurtBox child).
/// </summary>
public class MarioPlayer : MonoBase {
	public bool isDeath;
	public bool isFinish;
	public tk2dSpriteAnimator anim;

	/// <summary>
	/// Reads the saved status.
	/// </summary>
	public bool IsSmall() {
		return GameSharePref.GetMarioStatus() == "Small";
	}

	/// <summary>
	/// Dies once: small again, control off and a life lost.
	/// </summary>
	public void Death() {
		if (isDeath) return;
		isDeath = true;
		GameSharePref.SetMarioStatus("Small");
		Mario.Instance.DisableCharacter();
		LevelManager.Instance.UpdateLife(-1);
	}
}
