/*
 * Fills one addition question and five answer labels once. jwb1 gets the correct sum of two
 * numbers from 1 to 8, and the other four get random values from 1 to 8.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class acakSoal : MonoBehaviour {
    public Text soal;
    public Text jwb1;
    public Text jwb2;
    public Text jwb3;
    public Text jwb4;
    public Text jwb5;
    public int angka1;
    public int angka2;
    public int perubahan;
    public int operasi;
    public RectTransform posisi;
    public string text1;
    public string text2;

    void Start() {
        StartCoroutine(waktu());
    }

    IEnumerator waktu() {
        // jumlah starts at 1 and drops after one pass, so the body runs once. The wrong values are
        // not checked against the sum or each other, and the sum can reach 16.
        int jumlah = 1;
        while (jumlah > 0) {
            angka1 = Random.Range(1, 9);
            angka2 = Random.Range(1, 9);
            operasi = angka1 + angka2;
            jwb1.text = operasi.ToString();
            jwb2.text = Random.Range(1, 9).ToString();
            jwb3.text = Random.Range(1, 9).ToString();
            jwb4.text = Random.Range(1, 9).ToString();
            jwb5.text = Random.Range(1, 9).ToString();
            text1 = angka1.ToString();
            text2 = angka2.ToString();
            soal.text = "soal :" + text1 + " + " + text2;
            yield return new WaitForSeconds(1);
            jumlah--;
        }
    }



}
