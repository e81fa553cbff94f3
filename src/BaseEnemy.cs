/*
 * Holds what the enemies share: Awake caches the animator, box collider and rigidbody after the
 * base caches the transform, and the sign of the x scale stores which way the enemy faces, written
 * by FlipX and read by IsLeft.
 */
using UnityEngine;
using Rooster;

/// <summary>
/// Shared parts of the enemies; a positive x scale faces left.
/// </summary>
public class BaseEnemy : MonoBase {
	public float speed;
	public int score;
	public EnemyAnim enemyAnim;
	protected tk2dSpriteAnimator anim;
	protected BoxCollider2D box2D;
	protected Rigidbody2D rigid;
	protected bool isDeath;

	public override void Awake() {
		base.Awake();
		anim = GetComponent<tk2dSpriteAnimator>();
		box2D = GetComponent<BoxCollider2D>();
		rigid = GetComponent<Rigidbody2D>();
	}

	public void FlipX(Vector2 direction) {
		Vector3 scale = trans.localScale;
		// The size is kept and only the sign comes from the direction: x of -2 on a scale of -1.5
		// gives 1.5, facing left, while an x of 0 counts as right.
		scale.x = System.Math.Abs(scale.x) * (direction.x < 0 ? 1 : -1);
		trans.localScale = scale;
	}

	public bool IsLeft() {
		return trans.localScale.x > 0;
	}

	public void DisableCollide() {
		box2D.enabled = false;
	}

	public void DeathScore() {
		LevelManager.Instance.UpdateScore(score);
		HudText.ShowScore(trans, score);
	}
}
