/*
 * Runs one multiplication round after another: it multiplies a two-digit number by a single digit,
 * fills dbJwb with the product in slot 0 and distinct distractors, and spawns one enemy with a
 * number label at each spawn point. The waktu coroutine calls acaksoal, acakposisi, simpanJawaban
 * and cekJawabanSama in that order, then spawns the objects. Other scripts add points through
 * AddScore and count misses in kesalahan against Trueopsi. Every round lowers drag and delay, and
 * once kesalahan passes 2 the end panel appears and time stops.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class Level9Adv : MonoBehaviour
{
    /// <summary>
    /// Only incremented, once per spawned enemy.
    /// </summary>
    public int cekobjek;
    
    public GameObject enemy;
    public Button butover;
    public Button butasil;
    public RawImage gameover;
    public RawImage berhasil;
    public Text ft;
    public Text soal;
    public Text scoreText;
    /// <summary>
    /// Latest label made by spawntex, overwritten on each spawn.
    /// </summary>
    public Text ft2;
    public Text scoremuncul;
    public Transform paren;
    public Transform panelNextLevel;
    /// <summary>
    /// Label offset from its spawn point; x is shifted only during one spawntex call, and z is
    /// subtracted.
    /// </summary>
    public Vector3 offset;
    public GameObject[] objek;
    public Transform[] posisi;

    /// <summary>
    /// Drag for each spawned enemy and label; it drops by 1 per round down to 1.
    /// </summary>
    public float speed = 13f;
    public float delay;
    public float delayspawn;

    public int jumlah;
    public int score;
    public int angka1;
    public int angka2;
    public int hasilHitung;
    /// <summary>
    /// Taken from dbJwb[0] each round.
    /// </summary>
    public int Trueopsi;//OPSI BENAR
    public int penandajwb;
    /// <summary>
    /// Checked once per round in waktu; above 2 it stops the loop.
    /// </summary>
    public int kesalahan;
    public int tandaoperasi;
    /// <summary>
    /// Spawn point index for each answer slot, with jumlah entries created in waktu.
    /// </summary>
    public int[] dbpos;
    public int[] dbJwb;


    void Start()
    {
        panelNextLevel.gameObject.SetActive(false);
        // Time.timeScale persists across scene loads, so it is set back to 1 after the pause that
        // ends the loop.
        Time.timeScale = 1;
        kesalahan = 0;
        score = 0;
        UpdateScore();
        StartCoroutine(waktu());
    }

    /// <summary>
    /// Slot 0 always holds the correct answer. Every other slot gets a distractor from 10 to 784.
    /// </summary>
    void simpanJawaban(int jwb)
    {
        dbJwb[0] = jwb;

        for (int i = 1; i < jumlah; i++)
        {
            dbJwb[i] = Random.Range(10, 785);
        }
    }


    /// <summary>
    /// Rerolls distractors that equal any other slot, including slot 0. Rerolls draw from 1 to 784.
    /// Slot 0 is never changed, and the same pass runs twice.
    /// </summary>
    void cekJawabanSama()
    {

        for (int i = 1; i < jumlah; i++)
        {
            for (int j = 0; j < jumlah; j++)
            {
                if (dbJwb[i] == dbJwb[j])
                {
                    if (i == j)
                    {
                        continue;
                    }
                    dbJwb[i] = Random.Range(1, 785);


                }
            }
        }

        // Unlike the first pass, this one restarts its scan after each reroll, so it exits only
        // when each slot differs from every other.
        for (int i = 1; i < jumlah; i++)
        {
            for (int j = 0; j < jumlah; j++)
            {
                if (dbJwb[i] == dbJwb[j])
                {
                    if (i == j)
                    {
                        continue;
                    }
                    dbJwb[i] = Random.Range(1, 785);
                    j = -1; // the new value is checked against every slot again


                }
            }
        }
    }

    /// <summary>
    /// Spawns the label for answer slot step at spawn point posisitext. One-digit values push
    /// offset.x 0.16 away from zero and three-digit values pull it 0.1 toward zero, keeping its
    /// sign; for example 0.3 becomes 0.46 or 0.2.
    /// </summary>
    void spawntex(int posisitext, int step)
    {
        ft2 = Instantiate(ft);
        ft2.GetComponent<Rigidbody>().drag = speed;

        float original = offset.x;
        if (dbJwb[step].ToString().Length == 1)
        {

            if (offset.x < 0)
            {
                offset.x *= -1;
                offset.x += 0.16f;
                offset.x *= -1;
            }
            else
            {
                offset.x += 0.16f;
            }
        }

        if (dbJwb[step].ToString().Length == 3)
        {

            if (offset.x < 0)
            {
                offset.x *= -1;
                offset.x += -0.1f;
                offset.x *= -1;
            }
            else
            {
                offset.x += -0.1f;
            }
        }
        ft2.text = dbJwb[step].ToString();
        ft2.transform.parent = paren;
        ft2.transform.position = new Vector3(posisi[posisitext].position.x + offset.x, posisi[posisitext].position.y + offset.y, posisi[posisitext].position.z - offset.z);
        // Restores offset.x so the shift does not build up across calls.
        offset.x = original;
    }


    /// <summary>
    /// angka1 is 10 to 98 and angka2 is 1 to 8, so hasilHitung ranges from 10 to 784. For example,
    /// 47 and 6 give 282, shown as "47 x 6".
    /// </summary>
    public void acaksoal()
    {

        angka1 = Random.Range(10, 99);
        angka2 = Random.Range(1, 9);
        hasilHitung = angka1 * angka2;
        soal.text = angka1 + " x " + angka2;

    }
    /// <summary>
    /// Builds the identity order, then swaps slot 0 with a random slot, so only the correct
    /// answer's spawn point moves. With jumlah 4 and acak 3, dbpos becomes 3,1,2,0.
    /// </summary>
    public void acakposisi()
    {
        int temp;

        for (int i = 0; i < jumlah; i++)
        {
            dbpos[i] = i;
        }

        for (int i = 0; i < jumlah; i++)
        {
            Debug.Log("sebelum");
            Debug.Log("posisi " + i + " =" + dbpos[i]);
        }


        int acak = Random.Range(0, jumlah);


        temp = dbpos[0];
        dbpos[0] = dbpos[acak];
        dbpos[acak] = temp;
        for (int i = 0; i < jumlah; i++)
        {
            Debug.Log("sesudah");
            Debug.Log("posisi " + i + " =" + dbpos[i]);
        }

    }

    public void AddScore(int newScoreValue)
    {
        score += newScoreValue;
        UpdateScore();
    }
    void UpdateScore()
    {
        scoreText.text = "Score: " + score;
    }
    int randomenemy()
    {
        return Random.Range(0, objek.Length);
    }
    /// <summary>
    /// The arrays are sized once here, so jumlah must not change afterward and posisi needs at
    /// least jumlah entries.
    /// </summary>
    IEnumerator waktu()
    {
        dbpos = new int[jumlah];
        dbJwb = new int[jumlah];
        while (true)
        {
            acaksoal();
            acakposisi();

            simpanJawaban(hasilHitung);

            // Slot 0 is left alone by cekJawabanSama, so this stays correct.
            Trueopsi = dbJwb[0];

            cekJawabanSama();
            

            // The enemy and its label share spawn point posisi[dbpos[i]], and each spawn waits
            // delayspawn seconds.
            for (int i = 0; i < jumlah; i++)
            {
                enemy = Instantiate(objek[randomenemy()], posisi[dbpos[i]].position, posisi[dbpos[i]].rotation);
                cekobjek++;
                enemy.GetComponent<Rigidbody>().drag = speed;

                spawntex(dbpos[i], i);

                yield return new WaitForSeconds(delayspawn);
            }
            if (speed > 1)
            {
                speed = speed - 1;
            }

            yield return new WaitForSeconds(delay);
            // Uses the speed already lowered this round: from 13, delay is reduced in rounds 1 to
            // 11 only, by 16.5 in all.
            if (speed > 1)
            {
                delay = delay - 1.5f;
            }

            if (kesalahan > 2)
            {
                if (panelNextLevel.gameObject.activeInHierarchy == false)
                {
                    gameover.enabled = false;
                    butover.gameObject.SetActive(false);
                    berhasil.enabled = true;
                    butasil.gameObject.SetActive(true);
                    panelNextLevel.gameObject.SetActive(true);
                    // The loop ends once the panel shows, so no new round starts behind it.
                    Time.timeScale = 0;
                    scoremuncul.enabled = true;
                    scoremuncul.text = "Score : " + score;
                    yield break;

                }
                else
                {
                    // Only when the panel is already up: it is hidden, time resumes and play
                    // continues.
                    panelNextLevel.gameObject.SetActive(false);
                    Time.timeScale = 1;
                }
            }

        }

    }
}
