using Rooster;

/// <summary>
/// The player's feet (the character's Leg child, tagged MarioLeg).
/// </summary>
public class MarioLeg : MonoBase {
}
