/*
 * Builds the level-select grid. It adds maxLevel door items under gridMain and unlocks each one up
 * to the saved max level.
 */
using Rooster;
using Platform;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class StageScene : MonoBase
{
    public GameObject levelPref;
    public int maxLevel = 32;

    public UIGrid gridMain;

    List<GameObject> levelList = new List<GameObject>();

    void Start()
    {
        for (int i = 0; i < maxLevel; i++)
        {
            GameObject levelClone = NGUITools.AddChild(gridMain.gameObject, levelPref);
            LevelItem item = levelClone.GetComponent<LevelItem>();
            // Levels are numbered from one. With a max level of 3, doors 1 to 3 open and 4 to
            // maxLevel stay locked.
            if (i + 1 <= GameSharePref.GetMaxLevel())
            {
                item.SetLevel(i + 1, true);
            }
            else
            {
                item.SetLevel(i + 1, false);
            }
            levelList.Add(levelClone);
        }
        // UIGrid places children only on Reposition, so it runs after all items are added.
        gridMain.Reposition();
    }

    public void OnClickExit()
    {
        SceneManager.LoadScene("MenuScene");
    }
}
