/*
 * Stationary enemy that throws pooled bullets. Each frame it looks for any areaMask collider
 * within 5 units. While one is found, it faces the player and fires every fireRate seconds;
 * otherwise it plays idle and stops firing. Move, Death and Death2 do nothing, so only Death1
 * kills it.
 */
using UnityEngine;
using Rooster;

public class E_RuaNemRiu : BaseEnemy, IBaseEnemy {
	public float fireRate = 0.4f;
	public LayerMask areaMask;
	public int numberRays = 4;
	float nextTime;
	bool isFire;
	
	public void Move() {
	}

	void OnDrawGizmosSelected() {
		// The gizmo radius matches the 5-unit detection radius.
		if (D.DRAW_CICLE) {
			Gizmos.color = new Color(0, 1, 0, 0.2f);
			Gizmos.DrawWireSphere(trans.position, 5);
		}
	}

	void Update() {
		Collider2D result = Physics2D.OverlapCircle(trans.position, 5f, areaMask);
		if (result != null) {
			isFire = true;
			if (trans.position.x > Mario.Instance.character.transform.position.x) 
				FlipX(Vector2.left);
			else
				FlipX(Vector2.right);
		}
		else {
			anim.Play(enemyAnim.idle);
			isFire = false;
		}

		// nextTime is set only when a shot is fired, so the first shot comes as soon as something
		// enters range.
		if (Time.time > nextTime && isFire) {
			nextTime = Time.time + fireRate;
			Fire();
		}
	}

	void Fire() {
		if (isDeath) return;
		anim.Play(enemyAnim.attack);
		BulletRuaNemRiu bullet = PoolUtils.Spawn<BulletRuaNemRiu>("Pool_BulletRuaNemRiu", trans.position, Quaternion.identity);
		bullet.Move(this.IsLeft() ? Vector2.left : Vector2.right);
	}

	public void Death() {
	}

	public void Death1() {
		if (isDeath) return;
		isDeath = true;
		isFire = false;
		box2D.enabled = false;
		rigid.freezeRotation = false;
		rigid.isKinematic = false;
		rigid.AddTorque(-120);
		rigid.AddRelativeForce(new Vector2(0, 50));
		rigid.velocity = new Vector2(0, 4f);
		Destroy(gameObject,1);
		DeathScore();
	}

	public void Death2() {
	}

}
