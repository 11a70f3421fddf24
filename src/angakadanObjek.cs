/*
 * Spawns the prefab loaded from Resources as "bangke" at the first posisi point, then counts
 * jumlah down by one every delay seconds until it reaches zero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class angakadanObjek : MonoBehaviour
{
    public int delay;
    public int jumlah;
    public GameObject[] angka;
    public Transform[] posisi;
    public Vector2 offset;
    private RectTransform rectTransform;
    // Start is called before the first frame update
    void Start()
    {
        rectTransform = GetComponent<RectTransform>();
        StartCoroutine(waktu());
    }
    IEnumerator waktu()
    {
        GameObject.Instantiate(Resources.Load("bangke"),posisi[0].position, Quaternion.identity);
        

        // With jumlah 3 and delay 2 this ends after 6 seconds, and a jumlah of 0 or less skips the
        // loop.
        while (jumlah>0)
        {
            yield return new WaitForSeconds(delay);
            jumlah--;
        }
    }


}
