/*
 * Shows one door on the level-select grid and loads its level when clicked. SetLevel stores the
 * number and lock state and picks the door sprite. OnClick stores the level as current and loads
 * its scene.
 */
using Rooster;
using UnityEngine;
using UnityEngine.SceneManagement;
using AmberGame;

namespace Platform
{
    public class LevelItem : MonoBehaviour
    {
        public UILabel txtLevel;
        public UISprite DoorSprite;

        /// <summary>
        /// Both fields are 0 and false until SetLevel is called, so a door that is never set stays
        /// closed.
        /// </summary>
        int level = 0;
        bool isOpen;

        public void SetLevel(int level, bool isOpen)
        {
            this.level = level;
            this.isOpen = isOpen;

            if (isOpen)
            {
                this.DoorSprite.spriteName = "item_level";
                this.txtLevel.text = level.ToString();
            }
            else
            {
                this.DoorSprite.spriteName = "item_level_unlock";
                // Locked doors hide the number label instead of showing it.
                this.txtLevel.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// NGUI sends OnClick to an object with a collider when it is clicked.
        /// </summary>
        void OnClick()
        {
            // The click sound plays even for a locked door; only the load is skipped.
            SoundManager.Instance.PlaySound("smb_click");
            if (!isOpen)
                return;

            // The level is stored before LoadLevel because LoadLevel reads it back from
            // GameSharePref.
            GameSharePref.SetCurrentLevel(level);
            LoadLevel();
        }

        void LoadLevel()
        {
            if (AmberExecute.IsMapClassic())
            {
                // Same scene mapping as the map screen: level 3 on a non-classic map gives
                // "Level_a3", level 7 gives "Level7".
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
    }
}
