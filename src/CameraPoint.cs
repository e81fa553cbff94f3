/*
 * Action passes the world position of the assigned point to the shared MarioCamera instance.
 */
using UnityEngine;
using Rooster;

public class CameraPoint : MonoBase {
	public Transform point;

	public void Action() {
		MarioCamera.Instance.SetMarioPosition(point.position, false);
	}
}
