/*
 * Trigger that pauses the linked tree's path tween while a MarioLeg collider is inside it and
 * resumes the tween when the collider leaves.
 */
using UnityEngine;
using Rooster;

public class E_TreeParent : MonoBase {
	public E_Tree tree;

	public override void OnTriggerEnter2D(Collider2D col) {
		if (col.CompareTag("MarioLeg")) {
			tree.Pause();
		}
	}

	public override void OnTriggerExit2D(Collider2D col) {
		if (col.CompareTag("MarioLeg")) {
			tree.Play();
		}
	}

}
