using UnityEngine;
using DG.Tweening;
using Rooster;

/// <summary>
/// Score text that rises above a target and goes back to its pool.
/// </summary>
public class HudText : MonoBase {
	public static void ShowScore(Transform target, int score) {
		HudText hud = PoolUtils.Spawn<HudText>("Pool_HudText", target.position, Quaternion.identity);
		hud.GetComponent<tk2dTextMesh>().text = score.ToString();
		hud.trans.DOMoveY(target.position.y + 1, 0.5f).OnComplete(delegate() {
			PoolUtils.Despawn(hud.trans);
		});
	}
}
