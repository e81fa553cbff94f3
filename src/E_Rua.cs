/*
 * Walking enemy that can be knocked into a shell. Update moves it along moveDirection and uses
 * raycasts to turn back at walls and, in AI mode, at ledges. Defense cycles through three states,
 * read from the current clip and isMove: walking, idle shell and moving shell. ComeBack returns a
 * stopped shell to walking after three seconds. On contact it calls Death1 on several enemy types,
 * but it kills another E_Rua only while this one is a moving shell.
 */
using UnityEngine;
using System.Collections;
using Rooster;
using DG.Tweening;

public class E_Rua : BaseEnemy, IBaseEnemy {
	public LayerMask mushroomMask;
	public EnemyMoveType enemyMoveType;
	public float speedDefense = 3;
	public int numberRays = 2;
	RayDirection rayDirection;
	Vector2 moveDirection;

	bool isMove;
	float beginSpeed;
	bool isAction;
	bool isActive;
			
	void Start() {
		// Kept so that a kicked shell's speed can be restored when it is stopped.
		beginSpeed = speed;
	}

	public void Move() {
		// Move runs only once and starts the walk to the left; later calls are ignored.
		if (isActive) return;
		isActive = true;
		isMove = true;
		moveDirection = Vector2.left;
		rayDirection = RayDirection.Left;
		FlipX(moveDirection);
	}
		
	void Update() { 
		if (!isMove) return;

		trans.Translate(moveDirection * speed * Time.deltaTime);
		// Ledge check: while walking in AI mode, each downward ray that finds nothing on
		// mushroomMask calls ChangeDirection. Shells skip this check.
		if (enemyMoveType == EnemyMoveType.AI && anim.CurrentClip.name != enemyAnim.defense) {
			for (int i = 0; i < numberRays; i ++) {
				RoosterRayCast.RayCastCollider(
					box2D,
					i,
					numberRays,
					RayDirection.Down,
					0.1f,
					mushroomMask,
					Color.black,
					delegate(Collider2D col) {
					if (col == null)
						ChangeDirection();
					}
				);
			}
		}

		// Wall check in the direction of travel: any ray that hits mushroomMask within 0.12
		// reverses the enemy.
		for (int i = 0; i < numberRays; i ++) {
			RoosterRayCast.RayCastCollider(
				box2D,
				i,
				numberRays,
				rayDirection,
                0.12f,
				mushroomMask,
				0.02f,
				Color.black,
				delegate(Collider2D col) {
				if (col != null)
					ChangeDirection();
				}
			);
		}
	}

	void ChangeDirection() {
		// Both fields toggle together so that the rays and the motion stay in step. Any
		// moveDirection other than right becomes right.
		rayDirection = rayDirection == RayDirection.Right ? RayDirection.Left : RayDirection.Right;
		moveDirection = moveDirection == Vector2.right ? Vector2.left : Vector2.right;

		FlipX(moveDirection);

	}

	//Defense
	public void Defense() {
		// isAction blocks further calls for 0.2 seconds, so one contact cannot step through
		// several states.
		if (isAction) return;
		isAction = true;
		Run.After(0.2f, delegate() {
			isAction = false;
		});
		SoundUtils.P_Kick();
		// Idle shell: kick it at speedDefense and cancel the pending return to walking.
		if (anim.CurrentClip.name == enemyAnim.defense && !isMove) {
			StopCoroutine("ComeBack");
			isMove = true;
			speed =	speedDefense;
			// A shell to the right of the player moves right; otherwise it moves left.
			if (trans.position.x > Mario.Instance.character.transform.position.x) {
				rayDirection = RayDirection.Right;
				moveDirection = Vector2.right;
			}
			else {
				rayDirection = RayDirection.Left;
				moveDirection = Vector2.left;
			}
			// Layer 18 is set while the shell moves. Layer 17 is restored when it stops or walks
			// again.
			gameObject.layer = 18;
		}
		else if (anim.CurrentClip.name == enemyAnim.defense && isMove) {
			isMove = false;
			speed = beginSpeed;
			RunCT("ComeBack");
			gameObject.layer = 17;
		}
		else {
			// Walking: become an idle shell and schedule the return to walking.
			isMove = false;
			anim.Play(enemyAnim.defense);
			RunCT("ComeBack");
		}
	}

	IEnumerator ComeBack() {
		// Waits three seconds in the shell, unless a kick stops this coroutine first.
		yield return new WaitForSeconds(3);
		Back();
	}

	void Back() {
		isMove = true;
		anim.Play(enemyAnim.walk);
		gameObject.layer = 17;
	}

	public override void OnCollisionEnter2D(Collision2D col) {
		if (col.collider.CompareTag("E_Enemy")) {
			if(col.collider.GetComponent(typeof(E_Nam))) {
				col.collider.GetComponent<E_Nam>().Death1();
			}
			else if(col.collider.GetComponent(typeof(E_Nhim))) {
				col.collider.GetComponent<E_Nhim>().Death1();
			}
			else if(col.collider.GetComponent(typeof(E_Rua))
&& IsDefenseMove()) {
				col.collider.GetComponent<E_Rua>().Death1();
			}
			else if(col.collider.GetComponent(typeof(E_RuaNemRiu))) {
				col.collider.GetComponent<E_RuaNemRiu>().Death1();
			}
			else if(col.collider.GetComponent(typeof(E_Ca))) {
				col.collider.GetComponent<E_Ca>().Death1();
			}
		}
	}


	/// <summary>
	/// Plays the death clip and destroys the object after one second. The isDeath guard makes sure
	/// the score is given only once.
	/// </summary>
	public void Death() {
		if (isDeath) return;
		isDeath = true;
		isMove = false;
		DisableCollide();
		anim.Play(enemyAnim.death);
		Destroy(gameObject,1);
		DeathScore();
	}
	
	/// <summary>
	/// Disables the collider and flings the body up and spinning. It is destroyed after one second,
	/// with the same single-score guard.
	/// </summary>
	public void Death1() {
		if (isDeath) return;
		isDeath = true;
		isMove = false;
		box2D.enabled = false;
		rigid.freezeRotation = false;
		rigid.AddTorque(-120);
		rigid.AddRelativeForce(new Vector2(0, 50));
		rigid.velocity = new Vector2(0, 4f);
		Destroy(gameObject,1);
		DeathScore();
	}

	/// <summary>
	/// Destroys the object at once and awards no score.
	/// </summary>
	public void Death2() {
		Destroy(gameObject);
	}

	//Status
	public bool IsNormal() {
		return anim.CurrentClip.name == enemyAnim.walk;
	}

	public bool IsDefenseMove() {
		return anim.CurrentClip.name == enemyAnim.defense && isMove;
	}

	public bool IsDefenseIdle() {
		return anim.CurrentClip.name == enemyAnim.defense && !isMove;
	}
}
