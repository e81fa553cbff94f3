using System.Collections;
using UnityEngine;
using Rooster;

/// <summary>
/// The player's body (the character's HurtBox child): its head hits blocks, and it takes pickups,
/// gets hurt and reaches the level's objects.
/// </summary>
public class MarioPlayer : MonoBase {
	public bool isDeath;
	public bool isFinish;
	public tk2dSpriteAnimator anim;
	bool isStar;
	PipeDown pipe;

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

	/// <summary>
	/// A big player becomes small; a small one dies. Nothing hurts under a star.
	/// </summary>
	void Hurt() {
		if (isStar) return;
		if (IsSmall()) {
			Death();
			return;
		}
		GameSharePref.SetMarioStatus("Small");
		SoundUtils.P_Pipe();
	}

	void Update() {
		if (pipe != null && Input.GetKeyDown(KeyCode.DownArrow)) {
			DownPipe();
		}
	}

	/// <summary>
	/// The head hits a block from below.
	/// </summary>
	public override void OnCollisionEnter2D(Collision2D col) {
		if (col.transform.position.y > trans.position.y && col.collider.GetComponent(typeof(IBaseItem))) {
			col.collider.GetComponent<IBaseItem>().Action();
		}
	}

	public override void OnTriggerEnter2D(Collider2D col) {
		if (col.CompareTag(Tags.I_Item)) {
			TakeItem(col);
		}
		else if (col.CompareTag(Tags.E_Enemy)) {
			TouchEnemy(col);
		}
		else if (col.CompareTag(Tags.Trap) || col.CompareTag(Tags.B_Cannon) || col.CompareTag(Tags.BulletBoss)) {
			Hurt();
		}
		else if (col.CompareTag(Tags.Finish) && !isFinish) {
			isFinish = true;
			col.GetComponent<Finish>().Action();
		}
		else if (col.CompareTag(Tags.I_Vine)) {
			col.GetComponent<Vine>().Action();
		}
		else if (col.CompareTag(Tags.I_CameraPoint)) {
			col.GetComponent<CameraPoint>().Action();
		}
		else if (col.CompareTag(Tags.I_JumpPop)) {
			col.GetComponent<JumpPop>().Action();
		}
		else if (col.CompareTag(Tags.I_Lever)) {
			LevelManager.Instance.DropStoneBoss();
		}
		else if (col.CompareTag(Tags.DownPipe)) {
			pipe = col.GetComponent<PipeDown>();
		}
	}

	public override void OnTriggerExit2D(Collider2D col) {
		if (col.CompareTag(Tags.DownPipe)) {
			pipe = null;
		}
	}

	void TakeItem(Collider2D col) {
		if (col.GetComponent(typeof(Coin))) {
			col.GetComponent<Coin>().Action();
		}
		else if (col.GetComponent(typeof(Mushroom))) {
			Mushroom mushroom = col.GetComponent<Mushroom>();
			if (mushroom.IsMushroomLife()) {
				LevelManager.Instance.UpdateLife(1);
				SoundUtils.P_1Up();
			}
			else {
				GameSharePref.SetMarioStatus("Big");
				SoundUtils.P_PowerUp();
			}
			mushroom.Destroy();
		}
		else if (col.GetComponent(typeof(Star))) {
			col.GetComponent<Star>().Destroy();
			RunCT("StarTime");
		}
		else if (col.GetComponent(typeof(Flower))) {
			GameSharePref.SetMarioStatus("Fire");
			SoundUtils.P_PowerUp();
			PoolUtils.Despawn(col.transform);
		}
	}

	IEnumerator StarTime() {
		isStar = true;
		SoundUtils.M_Star();
		yield return new WaitForSeconds(10);
		isStar = false;
		LevelManager.Instance.PlayMusic();
	}

	/// <summary>
	/// An idle shell is kicked; any other enemy hurts, unless a star kills it.
	/// </summary>
	void TouchEnemy(Collider2D col) {
		if (isStar) {
			if (col.GetComponent(typeof(IBaseEnemy))) col.GetComponent<IBaseEnemy>().Death1();
			else if (col.GetComponent(typeof(E_Nam))) col.GetComponent<E_Nam>().Death1();
		}
		else if (col.GetComponent(typeof(E_Rua)) && col.GetComponent<E_Rua>().IsDefenseIdle()) {
			col.GetComponent<E_Rua>().Defense();
		}
		else {
			Hurt();
		}
	}

	/// <summary>
	/// Down the pipe: the character and camera go to its point, and the level shows what lies there.
	/// </summary>
	void DownPipe() {
		SoundUtils.P_Pipe();
		Mario.Instance.character.transform.position = pipe.point.position;
		MarioCamera.Instance.SetMarioPosition(pipe.point.position, false);
		if (pipe.type == PipeType.Up) {
			LevelManager.Instance.ShowBG();
		}
		else if (pipe.type == PipeType.Down) {
			LevelManager.Instance.HideBG();
		}
		else {
			LevelManager.Instance.Castle();
		}
		pipe = null;
	}
}
