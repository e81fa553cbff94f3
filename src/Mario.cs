using Rooster;
using PlatformerPro;

/// <summary>
/// The level's player: the character with its feet and body.
/// </summary>
public class Mario : SingletonGame<Mario> {
	public Character character;
	public MarioLeg marioLeg;
	public MarioPlayer marioPlayer;

	/// <summary>
	/// Turns the character's control off.
	/// </summary>
	public void DisableCharacter() {
		character.enabled = false;
	}
}
