/// <summary>
/// The shooter's bullet; it flies as the cannon's does.
/// </summary>
public class BulletRuaNemRiu : BulletCannon {
}
