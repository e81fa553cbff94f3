/*
 * Runs the main menu. Start wires the tk2d buttons, seeds first-run progress and audio settings,
 * binds the music and sound toggle sprites, shows the banner and starts menu music. Play and Rank
 * act inside the callback passed with their click sound. Music and Sound toggle their setting and
 * sprite. Escape quits the app, and ShowBlock and HideBlock switch the block object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Rooster;

public class MenuManager : SingletonGame<MenuManager>
{
    public tk2dButton btnPlay;
    public tk2dButton btnMusic;
    public tk2dButton btnSound;
    public tk2dButton btnFacebook;
    public tk2dButton btnRank;

    /// <summary>
    /// Set in the inspector; when true, every PlayerPrefs key is deleted on each menu start.
    /// </summary>
    public bool clearData;
    
    public GameObject block;

    void Start()
    {
        if(clearData)
            PlayerPrefs.DeleteAll();
        // timeScale survives scene loads, so it is reset here in case a scene was left while
        // paused.
        Time.timeScale = 1.0f;

        btnPlay.ButtonDownEvent += OnClickPlay;
        btnMusic.ButtonDownEvent += OnClickMusic;
        btnSound.ButtonDownEvent += OnClickSound;
        btnFacebook.ButtonDownEvent += OnClickFacebook;
        btnRank.ButtonDownEvent += OnClickRank;

        // Seeds progress defaults of three lives and a Small status, and turns music and sound on.
        // SetFirst comes after all of these are written.
        if (GameSharePref.IsFirst())
        {

            GameSharePref.SetMaxLevel();
            GameSharePref.SetLife(3);
            GameSharePref.SetMarioStatus("Small");

            SoundManager.Instance.MusicOn();
            SoundManager.Instance.SoundOn();

            GameSharePref.SetFirst();
        }

        // These calls bind each button sprite to the stored setting; the two sprite names are the
        // on and off states.
        SoundManager.Instance.StartMusic_ToolKit2D(btnMusic.GetComponent<tk2dSprite>(),"music_enable", "music_disable");
        SoundManager.Instance.StartSound_Toolkit2D(btnSound.GetComponent<tk2dSprite>(), "sound_enable", "sound_disable");

        AmberGame.AmberAdsManager.Instance.ShowBanner();
        SoundManager.Instance.PlayMusic("sp_music_menu");
    }

    void OnClickRank(tk2dButton source)
    {
        // The leaderboard call runs in the callback handed to PlaySound with the click, not right
        // away.
        SoundManager.Instance.PlaySound("smb_click", 0.2f, delegate {
            GPSManager.Instance.AuthenticateAndShowLeaderBoard();
        });
    }

    public void OnClickPlay(tk2dButton btn)
    {
        SoundManager.Instance.PlaySound("smb_click", 0.2f, delegate {
            // Loads the level-select scene, not a level.
            SceneManager.LoadScene("LevelScene");
        });
    }

    public void OnClickMusic(tk2dButton btn)
    {
        SoundManager.Instance.PlaySound("smb_click");        
        // Menu music is requested again after the toggle, so turning music back on restarts the
        // menu track.
        SoundManager.Instance.ButtonMusic_Toolkit2D(btnMusic.GetComponent<tk2dSprite>(), "music_enable", "music_disable");
        SoundManager.Instance.PlayMusic("sp_music_menu");
    }

    public void OnClickSound(tk2dButton btn)
    {
        SoundManager.Instance.PlaySound("smb_click");
        SoundManager.Instance.ButtonSound_Toolkit2D(btnSound.GetComponent<tk2dSprite>(), "sound_enable", "sound_disable");
    }

    public void OnClickFacebook(tk2dButton btn)
    {
        SoundManager.Instance.PlaySound("smb_click");
        RoosterFacebookManager.Instance.InviteFB();
    }

    void Update()
    {
        // Escape, which is also the Android back key, quits the app from the menu.
        if (Input.GetKeyDown(KeyCode.Escape))
            Application.Quit();
    }

    public void ShowBlock()
    {
        block.SetActive(true);
    }

    public void HideBlock()
    {
        block.SetActive(false);
    }
}
