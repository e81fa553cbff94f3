using UnityEngine;
using Rooster;

/// <summary>
/// The level's camera; its trigger is the view.
/// </summary>
public class MarioCamera : SingletonGame<MarioCamera> {
	/// <summary>
	/// Moves the camera to the position; its depth stays.
	/// </summary>
	public void SetMarioPosition(Vector3 position, bool smooth) {
		trans.position = new Vector3(position.x, position.y, trans.position.z);
	}

	/// <summary>
	/// An enemy that comes into view starts moving.
	/// </summary>
	public override void OnTriggerEnter2D(Collider2D col) {
		if (col.CompareTag(Tags.E_Enemy) && col.GetComponent(typeof(IBaseEnemy))) {
			col.GetComponent<IBaseEnemy>().Move();
		}
	}
}
