/*
 * Per-level singleton that holds the HUD, the coin, score and life totals, and the level timer.
 * Awake wires the loaded character's leg and hurt box into Mario, finds the HUD text by object
 * name, loads the saved totals, starts the countdown and picks the music and PipeType from
 * musicType. UpdateCoin, UpdateScore and UpdateLife each change a total, refresh its text and save
 * it at once. Losing a life, running out of lives or winning returns to LevelScene.
 */
using UnityEngine;
using System.Collections;
using Rooster;
using UnityEngine.SceneManagement;
using AmberGame;

public class LevelManager : SingletonGame<LevelManager> {
	public tk2dTextMesh txtScore, txtCoin, txtWorld, txtTime;
	public int totalCoin { get; set; }
	public int totalScore { get; set; }
	public int totalLife { get; set; }
	public MusicType musicType;
	public PipeType PipeType { get; set; }
	/// <summary>
	/// Remaining seconds. timeBegin keeps the starting value so that Win can store the time used.
	/// </summary>
	int time = 200;
	int timeBegin = 200;
	public GameObject bg;
	public GameObject [] StoneBoss {get;set;}
	public GameObject vine;
	public GameObject txtBoss;

	public override void Awake() {
		base.Awake();

		// Must run before anything uses Mario's leg or player references.
		Mario.Instance.character = PlatformerPro.CharacterLoader.GetCharacterLoader().character;
		Mario.Instance.marioLeg = Mario.Instance.character.transform.FindChild("Leg").GetComponent<MarioLeg>();
		Mario.Instance.marioPlayer = Mario.Instance.character.transform.FindChild("HurtBox").GetComponent<MarioPlayer>();

		txtScore = GameObject.Find("TxtScore").GetComponent<tk2dTextMesh>();
		txtCoin = GameObject.Find("TxtCoin").GetComponent<tk2dTextMesh>();
		txtWorld = GameObject.Find("TxtWorld").GetComponent<tk2dTextMesh>();
		txtTime = GameObject.Find("TxtTimer").GetComponent<tk2dTextMesh>();


		// The shown values come from saved prefs, so the counts carry over between levels.
		txtScore.text = GameSharePref.GetScore().ToString();
		txtCoin.text = "x" + GameSharePref.GetCoin().ToString();
		txtWorld.text = GameSharePref.GetWorld().ToString();
		txtTime.text = StringUtils.ConvertSecondToTimer(time);

		StartCoroutine("UpdateTime");

		totalCoin = GameSharePref.GetCoin();
		totalScore = GameSharePref.GetScore();
		totalLife = GameSharePref.GetLife();

		SoundManager.Instance.MusicOn();
		SoundManager.Instance.SoundOn();

		// Castle, and any other music type, plays castle music but sets PipeType to Down.
		if(musicType == MusicType.Up)  {
			SoundUtils.M_Up();
			PipeType = PipeType.Up;
		}
		else if(musicType == MusicType.Down) {
			SoundUtils.M_Down();
			PipeType = PipeType.Down;
		}
		else {
			SoundUtils.M_Castle();
			PipeType = PipeType.Down;
		}

		//StoneBoss
		StoneBoss = GameObject.FindGameObjectsWithTag("StoneBoss");
		// The boss text is optional and stays hidden until ShowTextBoss.
		txtBoss = GameObject.Find("TxtTankyou");
		if (txtBoss != null) {
			txtBoss.SetActive(false);
		}
		AmberAdsManager.Instance.HideBanner();
	}

	public void ShowTextBoss() {
		if (txtBoss != null) {
			txtBoss.SetActive(true);
		}
	}

	//StoneBoss
	public void DropStoneBoss() {
		if (StoneBoss != null) {
			for (int i = 0; i < StoneBoss.Length; i ++) {
				// Stones drop 0.1 seconds apart, so stone 3 drops at 0.3 seconds. Each becomes
				// non-kinematic and is destroyed one second later. The loop index is passed in as
				// an argument, not captured.
				Run.After(0.1f * i, i, delegate(int index) {
					Rigidbody2D rigid = StoneBoss[index].GetComponent<Rigidbody2D>();
					rigid.isKinematic = false;
					Destroy(rigid.gameObject, 1);
				});
			}
		}
	}

	//Manager Game
	public void PlayMusic() {
		// A Castle PipeType falls through to the Down music.
		if(PipeType == PipeType.Up) {
			SoundUtils.M_Up();
		}
		else {
			SoundUtils.M_Down();
		}
	}
	
	public void UpdateCoin() {
		totalCoin ++;
		txtCoin.text = "x" + totalCoin.ToString();
		GameSharePref.SetCoin(totalCoin);
	}
	
	public void UpdateScore(int score) {
		totalScore += score;
		txtScore.text = totalScore.ToString();
		GameSharePref.SetScore(totalScore);
		// A separate saved total earns a life every 10000 points. For example, with 9800 saved and
		// 300 gained, it reaches 10100, which awards one life and calls ResetScoreLife.
		GameSharePref.SetScoreLife(GameSharePref.GetScoreLife() + score);
		if (GameSharePref.GetScoreLife() >= 10000) {
			SoundUtils.P_1Up();
			UpdateLife(1);
			GameSharePref.ResetScoreLife();
		}
	}
	
	public void UpdateLife(int life) {
		totalLife += life;
		GameSharePref.SetLife(totalLife);
		// A lost life with lives left stops the music and every coroutine, including the timer,
		// runs the lose ad action after 1 second and reloads LevelScene after 3. At zero lives or
		// fewer, it only schedules the reload.
		if (life < 0 && totalLife > 0) {
			Run.After(1f, delegate() {
				AmberAdsManager.Instance.Action("lose");
			});
			SoundUtils.P_Mariodie();
			SoundManager.Instance.StopAllMusic();
			LevelManager.Instance.StopAllCoroutines();
			
			Run.After(3, delegate() {
				SceneManager.LoadScene("LevelScene");
			});
		}
		else if(totalLife <= 0) {
			
			Run.After(3, delegate() {
				SceneManager.LoadScene("LevelScene");
			});
		}
	}

	IEnumerator UpdateTime() {
		while(true) {
			yield return new WaitForSeconds(1f);
			
			// Checked after each one-second wait, so GameOver fires one second after the display
			// reaches zero.
			if(time <= 0) {
				GameOver();
				yield break;
			}
			
			time --;
			txtTime.text = StringUtils.ConvertSecondToTimer(time);
		}
	}
	
	public void GameOver() {
		Mario.Instance.marioPlayer.Death();
	}
	
	public void Win() {
		// Stores the seconds used: with 200 at the start and 145 left, 55 is saved for the current
		// level.
		GameSharePref.SetTimer(GameSharePref.GetCurrentLevel(), timeBegin - time);
		GameSharePref.Passlevel(GameSharePref.GetCurrentLevel());
		GPSManager.Instance.PutLevel();
		GPSManager.Instance.PutCoin();
		GPSManager.Instance.PutScore();
		// Stops the timer before leaving the scene.
		StopAllCoroutines();
		SceneManager.LoadScene("LevelScene");
	}
	
	/// <summary>
	/// ShowBG and HideBG switch the background together with the Up or Down music, so PlayMusic can
	/// later restore the matching track.
	/// </summary>
	public void ShowBG() {
		bg.SetActive(true);
		SoundUtils.M_Up();
		PipeType = PipeType.Up;
	}

	public void Castle() {
		SoundUtils.M_Castle();
		PipeType = PipeType.Castle;
	}
	
	public void HideBG() {
		bg.SetActive(false);
		SoundUtils.M_Down();
		PipeType = PipeType.Down;
	}
}
