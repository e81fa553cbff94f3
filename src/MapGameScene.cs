/*
 * Drives the map screen shown before a level. Start shows the banner ad, fills the stage and life
 * labels from GameSharePref, and stops all music. Play sets the current level to the highest
 * unlocked one and loads it through a coroutine. LoadLevel chooses the scene name from the current
 * level and the map mode.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using Rooster;
using AmberGame;

public class MapGameScene : SingletonGame<MapGameScene>
{
    void Start()
    {
        AmberAdsManager.Instance.ShowBanner();
        // txtWorld1 and txtLife are the only labels this class fills.
        txtWorld1.text = "STAGE " + GameSharePref.GetWorld();
        txtLife.text = "X" + GameSharePref.GetLife();
        SoundManager.Instance.StopAllMusic();
    }

    public UILabel txtScore;
    public UILabel txtTime;
    public UILabel txtCoin;
    public UILabel txtWorld;
    public UILabel txtWorld1;
    public UILabel txtLife;

    public void OnClickMenu()
    {
		AmberAdsManager.Instance.Action("menu"); //Ads Mobile
        SceneManager.LoadScene("MenuScene");
    }

    public void OnClickPlay()
    {
        AmberAdsManager.Instance.Action("play"); //Ads Mobile
        SoundManager.Instance.PlaySound("smb_click");

        // Play always resumes at the highest unlocked level, not at the last level played.
        GameSharePref.SetCurrentLevel(GameSharePref.GetMaxLevel());

        // The coroutine is started by name, so renaming Load breaks this call without a compile
        // error.
        StartCoroutine("Load");
    }

	void LoadLevel()
	{
        // Classic maps use "Level"+n for every level. Other maps send levels 1 to 3 to Level_a1 to
        // Level_a3: level 2 gives "Level_a2", level 5 gives "Level5".
        if (AmberExecute.IsMapClassic())
        {
            SceneManager.LoadScene("Level" + GameSharePref.GetCurrentLevel());
        }
        else
        {
            if (GameSharePref.GetCurrentLevel() == 1)
            {
                SceneManager.LoadScene("Level_a1");
            }
            else if (GameSharePref.GetCurrentLevel() == 2)
            {
                SceneManager.LoadScene("Level_a2");
            }
            else if (GameSharePref.GetCurrentLevel() == 3)
            {
                SceneManager.LoadScene("Level_a3");
            }
            else
            {
                SceneManager.LoadScene("Level" + GameSharePref.GetCurrentLevel());
            }
        }
    }

    public void OnClickRank()
    {
        AmberAdsManager.Instance.Action("rank"); //Ads Mobile
        SoundManager.Instance.PlaySound("smb_click");
    }

    IEnumerator Load()
    {
        // A zero-second wait still yields once before the scene loads.
        yield return new WaitForSeconds(0.0f);
        LoadLevel();
    }
}
