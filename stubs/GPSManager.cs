// Stand-in for the leaderboard service: no sign-in and no network. It keeps the values posted and
// whether the board was asked for, across scene loads.
using Rooster;

public class GPSManager : SingletonGame<GPSManager> {
	public int level, coin, score;
	public bool boardShown;

	public override void Awake() {
		base.Awake();
		DontDestroyOnLoad(gameObject);
	}

	public void PutLevel() {
		level = GameSharePref.GetMaxLevel();
	}

	public void PutCoin() {
		coin = GameSharePref.GetCoin();
	}

	public void PutScore() {
		score = GameSharePref.GetScore();
	}

	public void AuthenticateAndShowLeaderBoard() {
		boardShown = true;
	}
}
