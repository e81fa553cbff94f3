using UnityEngine;
using Rooster;

/// <summary>
/// The player's feet (the character's Leg child, tagged MarioLeg): landing on an enemy stomps it.
/// </summary>
public class MarioLeg : MonoBase {
	public override void OnTriggerEnter2D(Collider2D col) {
		if (!col.CompareTag(Tags.E_Enemy)) return;
		if (col.GetComponent(typeof(E_Rua))) {
			col.GetComponent<E_Rua>().Defense();
		}
		else if (col.GetComponent(typeof(IBaseEnemy))) {
			col.GetComponent<IBaseEnemy>().Death();
		}
		else {
			return;
		}
		SoundUtils.P_Stomp();
	}
}
