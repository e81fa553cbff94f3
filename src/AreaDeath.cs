/*
 * Trigger zone that kills whatever enters it. Enemies are sent to their own death method by
 * component type, and the player is killed directly.
 */
using UnityEngine;
using Rooster;

public class AreaDeath : MonoBase
{
	public override void OnTriggerEnter2D (Collider2D col)
	{
		if (col.CompareTag ("E_Enemy")) {
			// Checks run in order, and only the first matching component dies. A boss uses Death,
			// and an enemy without these components survives.
			if (col.GetComponent (typeof(E_Nam))) {
				col.GetComponent<E_Nam> ().Death2 ();
			} else if (col.GetComponent (typeof(E_Ech))) {
				col.GetComponent<E_Ech> ().Death2 ();
			} else if (col.GetComponent (typeof(E_Nhim))) {
				col.GetComponent<E_Nhim> ().Death2 ();
			} else if (col.GetComponent (typeof(E_Rua))) {
				col.GetComponent<E_Rua> ().Death2 ();
			} else if (col.GetComponent (typeof(E_RuaNemRiu))) {
				col.GetComponent<E_RuaNemRiu> ().Death2 ();
			} else if (col.GetComponent (typeof(E_Boss))) {
				col.GetComponent<E_Boss> ().Death ();
			}
		} else if (col.CompareTag ("Player")) {
			Mario.Instance.marioPlayer.Death ();
		}
	}
}
