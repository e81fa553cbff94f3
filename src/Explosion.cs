using Rooster;

/// <summary>
/// Pickup effect: goes back to its pool shortly after it shows.
/// </summary>
public class Explosion : MonoBase {
	public float lifeTime = 0.5f;

	void OnEnable() {
		PoolUtils.Despawn(trans, lifeTime);
	}
}
