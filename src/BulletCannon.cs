using UnityEngine;
using Rooster;

/// <summary>
/// Flies straight on and goes back to its pool after a few seconds.
/// </summary>
public class BulletCannon : MonoBase {
	public float speed = 3;
	public float lifeTime = 3;
	Vector2 direction;

	public void Move(Vector2 direction) {
		this.direction = direction;
		PoolUtils.Despawn(trans, lifeTime);
	}

	void Update() {
		trans.Translate(direction * speed * Time.deltaTime);
	}
}
