/*
 * Runs an endless multiplication drill in waves. Each wave shows a product of two two-digit
 * numbers and spawns one falling prefab per slot, each with a label carrying one candidate answer.
 * The coroutine waktu drives each wave in a fixed order: acaksoal sets hasilHitung, acakposisi
 * picks the slot order, simpanJawaban and cekJawabanSama fill dbJwb, then spawntex labels each
 * prefab. dbJwb[0] holds the correct answer and is copied to Trueopsi, and deduplication only
 * rewrites slots 1 and up. Each wave lowers drag and the pause between waves until kesalahan
 * exceeds 2.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Level10Adv : MonoBehaviour {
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

    void simpanJawaban(int jwb) {
        dbJwb[0] = jwb;
        for (int i = 1; i < jumlah; i++) {
            // Distractors are 100..9604, the range of the real product, so a four-digit correct
            // answer does not stand out.
            dbJwb[i] = Random.Range(100, 9605);
        }
    }

    /// <summary>
    /// The first pass redraws slot i once per match but does not recheck the new value against
    /// slots it already passed, so duplicates can survive it. Slot 0 is never rewritten.
    /// </summary>
    void cekJawabanSama() {
        for (int i = 1; i < jumlah; i++) {
            for (int j = 0; j < jumlah; j++) {
                if (dbJwb[i] == dbJwb[j]) {
                    if (i != j) {
                        dbJwb[i] = Random.Range(100, 9605);
                    }
                }
            }
        }
        // The second pass rechecks each of its replacements against every slot, so no duplicate
        // that the first pass recreated is left.
        for (int i = 1; i < jumlah; i++) {
            for (int j = 0; j < jumlah; j++) {
                if (dbJwb[i] == dbJwb[j]) {
                    if (i != j) {
                        dbJwb[i] = Random.Range(100, 9605);
                        j = -1; // the new value is checked against every slot again
                    }
                }
            }
        }
    }

    /// <summary>
    /// Clones the label prefab ft and gives it the enemies' drag so it falls with them, then places
    /// it at posisi[posisitext] plus offset, with offset.z subtracted. Three-digit answers pull
    /// offset.x 0.1 toward zero and keep its sign: -0.3 goes to 0.3, then 0.2, then -0.2.
    /// Four-digit answers use offset.x unchanged.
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
        // Restoring offset.x stops the per-length shift from piling up over later labels.
        offset.x = original;
    }

    public void acaksoal() {
        angka1 = Random.Range(10, 99);
        angka2 = Random.Range(10, 99);
        hasilHitung = angka1 * angka2;
        soal.text = angka1 + " x " + angka2;
    }

    /// <summary>
    /// Only slot 0 is swapped, with one random slot, so the correct answer's position is random and
    /// the rest keep their order. With jumlah = 4 and random = 2, dbpos becomes [2, 1, 0, 3];
    /// random = 0 changes nothing. jumlah must be at least 1.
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
        // Both arrays are sized once from jumlah, so later changes to jumlah do not resize them.
        // posisi needs at least jumlah entries.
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
            // Drag drops by 1 per wave down to 1, so later waves fall faster. Starting from 13,
            // waves 1 to 11 leave speed above 1 and each cut delay by 1.5. Wave 12 brings speed to
            // 1 and skips the cut, for 16.5 seconds taken off in all.
            if (speed > 1) {
                speed--;
            }
            yield return new WaitForSeconds(delay);
            if (speed > 1) {
                delay -= 1.5f;
            }
            // Three or more mistakes show the success panel with the final score, freeze time and
            // end the wave loop.
            if (kesalahan > 2) {
                // This class never raises kesalahan. The else path runs only if the panel is
                // already active and undoes the freeze.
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
