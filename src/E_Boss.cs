/// <summary>
/// The castle's boss: when it falls the thank-you text shows.
/// </summary>
public class E_Boss : BaseEnemy {
	public void Death() {
		if (isDeath) return;
		isDeath = true;
		DisableCollide();
		LevelManager.Instance.ShowTextBoss();
		Destroy(gameObject, 1);
	}
}
