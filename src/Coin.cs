/*
 * Coin pickup that adds one coin and its score value through LevelManager, plays the coin sound,
 * then removes itself.
 */
using UnityEngine;

using Rooster;

public class Coin : BaseItem, IBaseItem {

	public override void Start() {
        base.Start();
        // The collider stays off for 0.1 seconds after Start, so a newly placed coin cannot be
        // picked up at once.
        box2D.enabled = false;
        Run.After(0.1f, delegate() {
            box2D.enabled = true;
        });
	}

	public void Action() {
		LevelManager.Instance.UpdateCoin();
		LevelManager.Instance.UpdateScore(score);
		SoundUtils.P_Coin();
        PoolUtils.Spawn<Explosion>("Pool_Pickup_coin", trans.position, Quaternion.identity);
		Destroy(gameObject);
	}

	/// <summary>
	/// Action1 plays the pooled coin pop and deactivates the object, instead of spawning the pickup
	/// effect and destroying it.
	/// </summary>
	public void Action1() {
	    AddPoolCoin();
		LevelManager.Instance.UpdateCoin();
		LevelManager.Instance.UpdateScore(score);
		SoundUtils.P_Coin();
		gameObject.SetActive(false);
	}
}
