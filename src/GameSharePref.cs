using UnityEngine;

/// <summary>
/// Saved progress in PlayerPrefs: score, coins, lives, levels, times and the player's status.
/// </summary>
public static class GameSharePref {
	public static int GetScore() {
		return PlayerPrefs.GetInt("Score");
	}

	public static void SetScore(int score) {
		PlayerPrefs.SetInt("Score", score);
	}

	public static int GetCoin() {
		return PlayerPrefs.GetInt("Coin");
	}

	public static void SetCoin(int coin) {
		PlayerPrefs.SetInt("Coin", coin);
	}

	public static int GetLife() {
		return PlayerPrefs.GetInt("Life");
	}

	public static void SetLife(int life) {
		PlayerPrefs.SetInt("Life", life);
	}

	/// <summary>
	/// Points counted toward the next extra life.
	/// </summary>
	public static int GetScoreLife() {
		return PlayerPrefs.GetInt("ScoreLife");
	}

	public static void SetScoreLife(int score) {
		PlayerPrefs.SetInt("ScoreLife", score);
	}

	public static void ResetScoreLife() {
		SetScoreLife(0);
	}

	public static int GetCurrentLevel() {
		return PlayerPrefs.GetInt("CurrentLevel");
	}

	public static void SetCurrentLevel(int level) {
		PlayerPrefs.SetInt("CurrentLevel", level);
	}

	/// <summary>
	/// The world shown in a level is the current level.
	/// </summary>
	public static int GetWorld() {
		return GetCurrentLevel();
	}

	/// <summary>
	/// "Small", "Big" or "Fire".
	/// </summary>
	public static string GetMarioStatus() {
		return PlayerPrefs.GetString("MarioStatus");
	}

	public static void SetMarioStatus(string status) {
		PlayerPrefs.SetString("MarioStatus", status);
	}

	/// <summary>
	/// The highest unlocked level.
	/// </summary>
	public static int GetMaxLevel() {
		return PlayerPrefs.GetInt("MaxLevel");
	}

	/// <summary>
	/// Unlocks the first level.
	/// </summary>
	public static void SetMaxLevel() {
		PlayerPrefs.SetInt("MaxLevel", 1);
	}

	/// <summary>
	/// Passing a level unlocks the next one.
	/// </summary>
	public static void Passlevel(int level) {
		if (level + 1 > GetMaxLevel())
			PlayerPrefs.SetInt("MaxLevel", level + 1);
	}

	/// <summary>
	/// Seconds the level took.
	/// </summary>
	public static void SetTimer(int level, int seconds) {
		PlayerPrefs.SetInt("Timer" + level, seconds);
	}

	public static bool IsFirst() {
		return !PlayerPrefs.HasKey("First");
	}

	public static void SetFirst() {
		PlayerPrefs.SetInt("First", 1);
	}
}
