using UnityEngine;
using System.IO;
using UnityEngine.UI;

public class saveLoadData21 : MonoBehaviour
{
    public Text teks;
    public int angka;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Refreshing every frame keeps the label current after ubahangka or loadData.
        teks.text = angka.ToString();
    }
    public void ubahangka()
    {
        angka++;
    }
    /// <summary>
    /// File.Create replaces any existing level.dat. The file holds only the level, as a 4-byte
    /// little-endian int.
    /// </summary>
    public void saveData()
    {
        FileStream file = File.Create(Application.persistentDataPath + "/level.dat");

        simpandata data = new simpandata();
        data.levelData = angka;

        BinaryWriter writer = new BinaryWriter(file);
        writer.Write(data.levelData);
        writer.Flush();
        file.Close();
    }
    public void loadData()
    {
        if (File.Exists(Application.persistentDataPath + "/level.dat"))
        {
            FileStream file = File.Open(Application.persistentDataPath + "/level.dat",FileMode.Open);
            BinaryReader reader = new BinaryReader(file);
            simpandata data = new simpandata();
            // A file shorter than 4 bytes makes ReadInt32 throw EndOfStreamException; the file is
            // closed all the same.
            try
            {
                data.levelData = reader.ReadInt32();
            }
            finally
            {
                file.Close();
            }

            angka = data.levelData;
        }
    }
}

[System.Serializable]
class simpandata
{
    public int levelData;
}
