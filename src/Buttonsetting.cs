/*
 * Handles end-of-level and menu buttons: each one loads a scene and sets Time.timeScale back to 1,
 * and ButtonNextLevel also records progress. Progress is kept in the static releasedLevelStatic,
 * which LevelManage reads. It is saved to PlayerPrefs under "Level" and as JSON in levelBeg.dat,
 * which LevelManage.loadData reads back.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.IO;

 
public class Buttonsetting : MonoBehaviour
{
    public static int releasedLevelStatic = 1;
    public int releasedLevel;
    
    // Use this for initialization

    void Start()
    {
        // Without a saved key the default of 1 stays.
        if (PlayerPrefs.HasKey("Level"))
        {
            releasedLevelStatic = PlayerPrefs.GetInt("Level", releasedLevelStatic);
        }
    }
    public void ButtonNextLevel()
    {
        // LoadScene completes on the next frame, so the lines below still run in this call.
        SceneManager.LoadScene(nextLevel);
        Time.timeScale = 1;
        // Progress only goes up: with the static at 3 and releasedLevel 4 it becomes 4 and is
        // saved, while with releasedLevel 2 nothing changes.
        if (releasedLevelStatic <= releasedLevel)
        {
            releasedLevelStatic = releasedLevel;
            saveData();
        PlayerPrefs.SetInt("Level", releasedLevelStatic);
        }
        
    }
    public string nextLevel;
    public void ButtonMenu()
    {
        GetComponent<AudioSource>().Play();
        SceneManager.LoadScene("levelmanager Beginer");
        Time.timeScale = 1;
    }
    public void ButtonMenuMod()
    {
        GetComponent<AudioSource>().Play();
        SceneManager.LoadScene("levelmanager Moderate");
        Time.timeScale = 1;
    }
    public void ButtonMenuAdv()
    {
        GetComponent<AudioSource>().Play();
        SceneManager.LoadScene("levelmanager Advance");
        Time.timeScale = 1;
    }

        public void saveData()
    {
        LeveldataBeg data = new LeveldataBeg();
        if (data.leveldataBeg < releasedLevel)
        {
            data.leveldataBeg = releasedLevel;
        }
        else { data.leveldataBeg = releasedLevel; }
        File.WriteAllText(Application.persistentDataPath + "/levelBeg.dat", JsonUtility.ToJson(data));
    }
}

[System.Serializable]
class LeveldataBeg
{
    public int leveldataBeg;
}
