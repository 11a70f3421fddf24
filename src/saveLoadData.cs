/*
 * Polls every frame for level.dat under the persistent data path, opening and closing it if
 * present. It then copies savelevel to the public sharelevel and logs it.
 */
using UnityEngine;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
public class saveLoadData : MonoBehaviour
{
    int savelevel;
    public int sharelevel;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        loadData();
        sharelevel = savelevel;
        Debug.Log("save levellll"+savelevel);
    }

    public void saveData()
    {
        BinaryFormatter bf = new BinaryFormatter();
        // File.Create makes the file or truncates it to zero length, and it is closed at once, so
        // level.dat is left empty.
        FileStream file = File.Create(Application.persistentDataPath + "/level.dat");

        file.Close();
    }
    public void loadData()
    {
        if (File.Exists(Application.persistentDataPath + "/level.dat"))
        {
            BinaryFormatter bf = new BinaryFormatter();
            FileStream file = File.Open(Application.persistentDataPath + "/level.dat",FileMode.Open);
            file.Close();
        }
    }
}
