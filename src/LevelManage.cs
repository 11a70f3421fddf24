/*
 * Controls one level-select button. At Start it locks or unlocks the button by comparing its level
 * number with Buttonsetting.releasedLevelStatic. Every frame it unlocks the button if the level
 * saved in levelBeg.dat reaches that number. Locking disables the button, shows gembok and hides
 * lv, and unlocking does the reverse.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.IO;

public class LevelManage : MonoBehaviour {
    public int level;
    public int savelevel;
    public RawImage gembok;
    public Text lv;
    string levelString;

    void Start ()
    {
        loadData();
        if (Buttonsetting.releasedLevelStatic >= level)
        {
            levelUnlocked();
        }
        else
        {
            levelLocked();
        }
    }
	public void LevelSelect(string _level) {
        levelString = _level;
        SceneManager.LoadScene(levelString);
	}
	void Update () {
        if (savelevel >= level)
        {
            levelUnlocked();
        }

	}
    void levelLocked()
    {
        GetComponent<Button>().interactable = false;
        gembok.enabled = true;
        lv.enabled = false;

    }
    void levelUnlocked()
    {
        GetComponent<Button>().interactable = true;
        gembok.enabled = false;
        lv.enabled = true;

    }
    /// <summary>
    /// savelevel stays unchanged when the file is missing, when it parses to null, or when it holds
    /// malformed JSON, which JsonUtility reports as ArgumentException.
    /// </summary>
    public void loadData()
    {

        if (File.Exists(Application.persistentDataPath + "/levelBeg.dat"))
        {
            try
            {
                LeveldataBeg data = JsonUtility.FromJson<LeveldataBeg>(File.ReadAllText(Application.persistentDataPath + "/levelBeg.dat"));
                if (data != null)
                {
                    savelevel = data.leveldataBeg;
                }
            }
            catch (System.ArgumentException)
            {
            }
        }

    }
}
