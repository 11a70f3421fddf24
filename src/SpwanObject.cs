/*
 * Runs the easiest addition wave loop: sums of two numbers from 1 to 4, with each wave's candidate
 * answers shown as labels over prefabs at shuffled positions. waktu makes the sum and picks the
 * slot order. It fills and deduplicates dbJwb with the correct sum fixed in slot 0 and in
 * Trueopsi, then spawns one prefab and one label per slot. Drag and delays stay the same across
 * waves. After each wave it stops on three mistakes or toggles the next-level panel once score
 * passes 19.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class SpwanObject : MonoBehaviour {
    public Text ft;
    public Text soal;
    public Text scoreText;
    public Text ft2;
    public Transform paren;
    public Vector3 offset;
    public GameObject[] objek;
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
        kesalahan = 0;
        score = 0;
        UpdateScore();
        StartCoroutine(waktu());
    }

    /// <summary>
    /// Distractors come from 1..9, so at most nine distinct values exist, and cekJawabanSama can
    /// only finish when jumlah is 9 or less.
    /// </summary>
    void simpanJawaban(int jwb) {
        dbJwb[0] = jwb;
        for (int i = 1; i < jumlah; i++) {
            dbJwb[i] = Random.Range(1, 10);
        }
    }

    /// <summary>
    /// A single pass; a replacement value is checked against every slot again, so no
    /// duplicates remain.
    /// </summary>
    void cekJawabanSama() {
        for (int i = 1; i < jumlah; i++) {
            for (int j = 0; j < jumlah; j++) {
                if (dbJwb[i] == dbJwb[j]) {
                    if (i != j) {
                        dbJwb[i] = Random.Range(1, 10);
                        j = -1; // the new value is checked against every slot again
                    }
                }
            }
        }
    }

    /// <summary>
    /// No drag is set on this label. Every answer here is one digit, so offset.x moves 0.16 away
    /// from zero: 0.2 becomes 0.36 and -0.2 becomes -0.36, and the value is restored afterwards.
    /// </summary>
    void spawntex(int posisitext, int step) {
        ft2 = Instantiate(ft);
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
                offset.x += 0.06f;
                offset.x *= -1;
            } else {
                offset.x += 0.06f;
            }
        }
        ft2.text = dbJwb[step].ToString();
        ft2.transform.parent = paren;
        ft2.transform.position = new Vector3(posisi[posisitext].position.x + offset.x, posisi[posisitext].position.y + offset.y, posisi[posisitext].position.z - offset.z);
        offset.x = original;
    }

    /// <summary>
    /// Each addend is 1..4, so the sum is 2..8.
    /// </summary>
    public void acaksoal() {
        angka1 = Random.Range(1, 5);
        angka2 = Random.Range(1, 5);
        hasilHitung = angka1 + angka2;
        soal.text = "soal :" + angka1 + " + " + angka2;
    }

    public void acakposisi() {
        for (int i = 0; i < jumlah; i++) {
            dbpos[i] = i;
        }
        for (int i = 0; i < jumlah; i++) {
            Debug.Log("sebelum");
            Debug.Log("posisi " + i + " =" + dbpos[i]);
        }
        // Swapping slot 0 with a random slot randomizes where the correct answer lands, and the
        // other answers keep their order.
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
        // The max is exclusive, so any prefab in objek can be picked.
        return Random.Range(0, objek.Length);
    }

    IEnumerator waktu() {
        dbpos = new int[jumlah];
        dbJwb = new int[jumlah];
        while (true) {
            acaksoal();
            acakposisi();
            simpanJawaban(hasilHitung);
            Trueopsi = dbJwb[0];
            cekJawabanSama();
            for (int i = 0; i < jumlah; i++) {
                Instantiate(objek[randomenemy()], posisi[dbpos[i]].position, posisi[dbpos[i]].rotation);
                spawntex(dbpos[i], i);
                yield return new WaitForSeconds(delayspawn);
            }
            yield return new WaitForSeconds(delay);
            // The loss check only runs after a full wave plus delay, so extra mistakes during a
            // wave are not caught immediately; three or more end the game.
            if (kesalahan >= 3) {
                Debug.Log("GAME OVER");
                break;
            }
            // A score of 20 or more activates the panel and sets timeScale to 0. The loop does not
            // end, so the next wave's first prefab still spawns, and for a positive delayspawn the
            // scaled-time WaitForSeconds stalls until time resumes. If a later check finds the
            // panel active, it hides the panel and restores time.
            if (score > 19) {
                if (!panelNextLevel.gameObject.activeInHierarchy) {
                    panelNextLevel.gameObject.SetActive(true);
                    Time.timeScale = 0;
                } else {
                    panelNextLevel.gameObject.SetActive(false);
                    Time.timeScale = 1;
                }
            }
        }
    }

}
