/*
 * Drives an endless addition drill in waves, summing a three-digit and a two-digit number, with
 * each candidate answer on a label that falls beside a spawned prefab. The coroutine waktu calls
 * acaksoal, acakposisi, simpanJawaban and cekJawabanSama in that order. It then spawns one prefab
 * and one spawntex label per slot, pausing delayspawn between them. Slot 0 of dbJwb is the correct
 * sum and matches Trueopsi, and only slots 1 and up are redrawn. Every wave lowers drag and the
 * gap before the next, and more than two mistakes end the loop.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Level2Adv : MonoBehaviour {
    public int cekobjek;
    public GameObject enemy;
    public Button butover;
    public Button butasil;
    public RawImage gameover;
    public RawImage berhasil;
    public Text ft;
    public Text soal;
    public Text scoreText;
    public Text ft2;
    public Text scoremuncul;
    public Transform paren;
    public Vector3 offset;
    public GameObject[] objek;
    public float speed = 13;
    public Transform[] posisi;
    public Transform panelNextLevel;

    public float delay;
    public float delayspawn;
    public int jumlah;
    public int score;
    public int angka1;
    public int angka2;
    public int hasilHitung;
    public int Trueopsi;
    public int penandajwb;
    public int kesalahan;
    public int tandaoperasi;
    public int[] dbpos;
    public int[] dbJwb;

    void Start() {
        panelNextLevel.gameObject.SetActive(false);
        Time.timeScale = 1;
        kesalahan = 0;
        score = 0;
        UpdateScore();
        StartCoroutine(waktu());
    }

    /// <summary>
    /// Distractors come from 100..1097, slightly wider than the possible sums 111..1096.
    /// </summary>
    void simpanJawaban(int jwb) {
        dbJwb[0] = jwb;
        for (int i = 1; i < jumlah; i++) {
            dbJwb[i] = Random.Range(100, 1098);
        }
    }

    /// <summary>
    /// Here slot i is redrawn at most once per matching j, and the redraw is not checked against
    /// earlier slots, so this pass can leave collisions.
    /// </summary>
    void cekJawabanSama() {
        for (int i = 1; i < jumlah; i++) {
            for (int j = 0; j < jumlah; j++) {
                if (dbJwb[i] == dbJwb[j]) {
                    if (i != j) {
                        dbJwb[i] = Random.Range(100, 1098);
                    }
                }
            }
        }
        // The second dedupe pass removes collisions created by the first, rechecking each of
        // its redraws.
        for (int i = 1; i < jumlah; i++) {
            for (int j = 0; j < jumlah; j++) {
                if (dbJwb[i] == dbJwb[j]) {
                    if (i != j) {
                        dbJwb[i] = Random.Range(100, 1098);
                        j = -1; // the new value is checked against every slot again
                    }
                }
            }
        }
    }

    /// <summary>
    /// Sums and distractors have three or four digits, so only the three-digit shift applies:
    /// offset.x moves 0.1 toward zero with its sign kept, 0.4 to 0.3 or -0.4 to -0.3. The world
    /// position adds offset.x and offset.y but subtracts offset.z.
    /// </summary>
    void spawntex(int posisitext, int step) {
        ft2 = Instantiate(ft);
        ft2.GetComponent<Rigidbody>().drag = speed;
        float original = offset.x;
        if (dbJwb[step].ToString().Length == 1) {
            if (offset.x < 0) {
                offset.x *= -1;
                offset.x += 0.16f;
                offset.x *= -1;
            } else {
                offset.x += 0.16f;
            }
        }
        if (dbJwb[step].ToString().Length == 3) {
            if (offset.x < 0) {
                offset.x *= -1;
                offset.x += -0.1f;
                offset.x *= -1;
            } else {
                offset.x += -0.1f;
            }
        }
        ft2.text = dbJwb[step].ToString();
        ft2.transform.parent = paren;
        ft2.transform.position = new Vector3(posisi[posisitext].position.x + offset.x, posisi[posisitext].position.y + offset.y, posisi[posisitext].position.z - offset.z);
        offset.x = original;
    }

    /// <summary>
    /// Since the int max is exclusive, angka1 is 100..998 and angka2 is 11..98.
    /// </summary>
    public void acaksoal() {
        angka1 = Random.Range(100, 999);
        angka2 = Random.Range(11, 99);
        hasilHitung = angka1 + angka2;
        soal.text = angka1 + " + " + angka2;
    }

    /// <summary>
    /// Only slot 0 is swapped, with a random index from 0 to jumlah - 1, so the other slots stay in
    /// order. jumlah = 5 and random = 3 give [3, 1, 2, 0, 4]. The logs show the order before and
    /// after the swap.
    /// </summary>
    public void acakposisi() {
        for (int i = 0; i < jumlah; i++) {
            dbpos[i] = i;
        }
        for (int i = 0; i < jumlah; i++) {
            Debug.Log("sebelum");
            Debug.Log("posisi " + i + " =" + dbpos[i]);
        }
        int random = Random.Range(0, jumlah);
        int temp;
        temp = dbpos[0];
        dbpos[0] = dbpos[random];
        dbpos[random] = temp;
        for (int i = 0; i < jumlah; i++) {
            Debug.Log("sesudah");
            Debug.Log("posisi " + i + " =" + dbpos[i]);
        }
    }

    public void AddScore(int newScoreValue) {
        score += newScoreValue;
        UpdateScore();
    }

    void UpdateScore() {
        scoreText.text = "Score: " + score;
    }

    int randomenemy() {
        return Random.Range(0, objek.Length);
    }

    IEnumerator waktu() {
        // Allocated once, so jumlah is read only at start and must be at least 1. posisi must hold
        // at least jumlah transforms.
        dbpos = new int[jumlah];
        dbJwb = new int[jumlah];
        while (true) {
            acaksoal();
            acakposisi();
            simpanJawaban(hasilHitung);
            Trueopsi = dbJwb[0];
            cekJawabanSama();
            for (int i = 0; i < jumlah; i++) {
                enemy = Instantiate(objek[randomenemy()], posisi[dbpos[i]].position, posisi[dbpos[i]].rotation);
                cekobjek++;
                enemy.GetComponent<Rigidbody>().drag = speed;
                spawntex(dbpos[i], i);
                yield return new WaitForSeconds(delayspawn);
            }
            // speed doubles as the spawn drag and drops by 1 each wave to a floor of 1. delay is
            // cut by 1.5 only while speed remains above 1 after the drop, which from 13 gives 11
            // cuts, 16.5 seconds in all.
            if (speed > 1) {
                speed--;
            }
            yield return new WaitForSeconds(delay);
            if (speed > 1) {
                delay -= 1.5f;
            }
            // More than two mistakes show the success panel with the final score and freeze time,
            // and yield break stops the waves. This class only resets kesalahan to 0.
            if (kesalahan > 2) {
                if (!panelNextLevel.gameObject.activeInHierarchy) {
                    gameover.enabled = false;
                    butover.gameObject.SetActive(false);
                    berhasil.enabled = true;
                    butasil.gameObject.SetActive(true);
                    panelNextLevel.gameObject.SetActive(true);
                    Time.timeScale = 0;
                    scoremuncul.enabled = true;
                    scoremuncul.text = "Score : " + score;
                    yield break;
                } else {
                    panelNextLevel.gameObject.SetActive(false);
                    Time.timeScale = 1;
                }
            }
        }
    }
}
