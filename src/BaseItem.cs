/*
 * Base behaviour shared by items such as coins and blocks. Start caches the sprite, animator,
 * collider and rigidbody from the same GameObject and records the starting local position, so a
 * subclass that overrides Start must call base.Start before it uses those fields. AddPoolCoin
 * plays a pooled coin pop, and IsStone reads the current sprite.
 */
using UnityEngine;
using DG.Tweening;
using Rooster;

public class BaseItem : MonoBase {
	public int score;
	public GameObject EnemyTarget { get; set; }
	protected Vector2 beginPosition;
	protected bool hasAction;
	protected tk2dSprite M_Sprite;
	protected BoxCollider2D box2D;
	protected Rigidbody2D rigid;
	protected tk2dSpriteAnimator anim;
	protected float timeAction = 0.016f;
	protected float timeTween = 0.1f;
	protected float bounceHeight = 0.2f;
	protected string stone = "atlas/7";

	public virtual void Start() {
		anim = GetComponent<tk2dSpriteAnimator>();
		beginPosition = trans.localPosition;
		M_Sprite = GetComponent<tk2dSprite>();
		box2D = GetComponent<BoxCollider2D>();
		rigid = GetComponent<Rigidbody2D>();
	}
	
    protected void AddPoolCoin() {
        Transform coin = PoolUtils.Spawn<Transform>("Pool_Coin", trans.position, Quaternion.identity);
        // The coin rises to one unit above the item, then drops to 0.2 above it and goes back to
        // the pool. The targets come from the item's world y but are applied as the coin's local
        // y.
        coin.DOLocalMoveY(trans.position.y + 1, 0.2f, false).OnComplete(delegate() {
            coin.DOLocalMoveY(trans.position.y + 0.2f, 0.2f, false).OnComplete(delegate() {
                PoolUtils.Despawn(coin);
            });
        });
    }
    
	//Status
	public bool IsStone() {
		// A block is stone while it shows the "atlas/7" sprite.
		return M_Sprite.spriteId == M_Sprite.GetSpriteIdByName(stone);
	}
}
