using UnityEngine;

/// <summary>
/// Walking enemy that dies when knocked from below or hit by a shell.
/// </summary>
public class E_Nam : BaseEnemy {
	/// <summary>
	/// Knocked-off death: collider off, spin and pop upward, removed after 1 s.
	/// </summary>
	public void Death1() {
		if (isDeath) return;
		isDeath = true;
		box2D.enabled = false;
		rigid.freezeRotation = false;
		rigid.AddTorque(-120);
		rigid.AddRelativeForce(new Vector2(0, 50));
		rigid.velocity = new Vector2(0, 4f);
		Destroy(gameObject, 1);
		DeathScore();
	}

	public void Death2() {
		Destroy(gameObject);
	}
}
