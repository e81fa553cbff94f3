using UnityEngine;
using Rooster;

/// <summary>
/// The level's camera.
/// </summary>
public class MarioCamera : SingletonGame<MarioCamera> {
	/// <summary>
	/// Moves the camera to the position; its depth stays.
	/// </summary>
	public void SetMarioPosition(Vector3 position, bool smooth) {
		trans.position = new Vector3(position.x, position.y, trans.position.z);
	}
}
