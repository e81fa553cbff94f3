/*
 * Runs the in-level pause popup by wiring four tk2d buttons in Start. Pause freezes time and moves
 * the grid into view, Play restores time and moves it away, and Menu and Reload restore time
 * before loading a scene.
 */
using Rooster;
using UnityEngine;
using UnityEngine.SceneManagement;
using AmberGame;

public class PausePopup : SingletonGame<PausePopup>
{
	public tk2dButton btnPause;
	public tk2dButton btnPLay;
	public tk2dButton btnMenu;
	public tk2dButton btnReload;

	public Transform grid;

    void Start() {
		this.btnPause.ButtonDownEvent += delegate (tk2dButton btn) {
            // Pause is refused once Mario has finished or died, so the end-of-level and death
            // sequences can't be frozen.
            if (!Mario.Instance.marioPlayer.isFinish && !Mario.Instance.marioPlayer.isDeath)
            {
                Time.timeScale = 0;
                // The popup is shown and hidden by moving grid on and off screen, not by
                // activating it.
                grid.localPosition = new Vector3(-0.60f, -2.49f, 10);
            }
        };

        this.btnPLay.ButtonDownEvent += delegate (tk2dButton btn) {
			Time.timeScale = 1;
			// (100,100) places the popup outside the view.
			grid.localPosition = new Vector3(100,100,10);
        };

		this.btnMenu.ButtonDownEvent += delegate (tk2dButton btn) {
			Time.timeScale = 1;
            // timeScale is set to 1 first because it persists across scene loads.
            SceneManager.LoadScene("LevelScene");
        };

		this.btnReload.ButtonDownEvent += delegate (tk2dButton btn) {
            Time.timeScale = 1;

            // Picks the scene with the same mapping as the map screen: classic maps use "Level"+n;
            // other maps send levels 1 to 3 to Level_a1 to Level_a3.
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
        };
    }
}
