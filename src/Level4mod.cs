/*
 * Runs an addition quiz in rounds on two numbers from 301..499. The waktu coroutine, started from
 * Start, fills jumlah answers with the correct sum in slot 0 and spawns an enemy and a text label
 * for each at the posisi points. dbpos sends the correct answer to a random point. Drag and the
 * wait between rounds fall each round. When kesalahan is above two, the results panel opens and
 * time stops.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Level4mod : MonoBehaviour
{
    public int cekobjek;
    public GameObject enemy;
    public Button butover, butasil;
    public RawImage gameover, berhasil;
    public Text ft, soal, scoreText, ft2, scoremuncul;
    public Transform paren, panelNextLevel;
    public Vector3 offset;
    public float speed = 13.0f;
    public GameObject[] objek;
    public Transform[] posisi;
    public float delay, delayspawn;
    public int jumlah;
    public int score, angka1, angka2, hasilHitung, Trueopsi, penandajwb;
    public int kesalahan, tandaoperasi;
    /// <summary>
    /// dbJwb keeps the answers, with the correct sum in slot 0; dbpos maps each answer slot to a
    /// posisi index.
    /// </summary>
    public int[] dbpos, dbJwb;

    // Start is called before the first frame update
    void Start()
    {
        panelNextLevel.gameObject.SetActive(false);
        // Time.timeScale is global, so this undoes a freeze left by a results panel from an
        // earlier scene.
        Time.timeScale = 1;
        kesalahan = 0; score = 0;
        UpdateScore();
        StartCoroutine(waktu());
    }

    private void simpanJawaban(int jwb)
    {
        dbJwb[0] = jwb;
        for (int i = 1; i < jumlah; i++)
        {
            // Range(602, 1000) yields 602..999, covering the possible sums 602..998, so a wrong
            // value can repeat the sum until cekJawabanSama.
            dbJwb[i] = Random.Range(602, 1000);

        }
    }

    /// <summary>
    /// A single pass re-rolls any wrong answer that matches another entry; re-rolled values are
    /// rechecked against every slot.
    /// </summary>
    private void cekJawabanSama()
    {
        // Starting at 1 means slot 0, the correct sum, is never re-rolled, so Trueopsi stays
        // correct.
        for (int i = 1; i < jumlah; i++)
        {
            for (int j = 0; j < jumlah; j++)
            {
                if (dbJwb[i] == dbJwb[j])
                {
                    if (i == j) { continue; }

                    dbJwb[i] = Random.Range(602, 1000);
                    j = -1; // the new value is checked against every slot again
                }


            }
        }
    }
    ///spawn text opsi soal
    private void spawntex(int posisitext, int step)
    {
        ft2 = Instantiate(ft);
        ft2.GetComponent<Rigidbody>().drag = speed;

        // The widened offset.x serves this label only and is restored before returning.
        float original = offset.x;
        if (dbJwb[step].ToString().Length == 1)
        {

            if (offset.x < 0f)
            {
                offset.x = offset.x * -1;
                offset.x = offset.x + 0.16f;
                offset.x *= -1;
            }
            else
            {
                offset.x = offset.x + 0.16f;
            }

        }
        // Every answer here has three digits, so labels move 0.06 further out along the sign of
        // offset.x: 0.2 becomes 0.26 and -0.2 becomes -0.26.
        if (dbJwb[step].ToString().Length == 3)
        {
            if (offset.x < 0f)
            {
                //membuat minus menjadi plus
                offset.x = offset.x * -1f;
                offset.x = offset.x + 0.06f;
                offset.x *= -1;
            }
            else
            {
                offset.x = offset.x + 0.06f;
            }
        }

        ft2.text = dbJwb[step].ToString(); ///rubah text yg akan hilang

        // The parent is set before the position because parenting keeps world position; the label
        // sits at its enemy's point, with z reduced by offset.z.
        ft2.transform.parent = paren;
        ft2.transform.position = new Vector3(posisi[posisitext].position.x + offset.x, posisi[posisitext].position.y + offset.y, posisi[posisitext].position.z - offset.z);

        offset.x = original;
    }
    public void acaksoal()
    {   //acak soal

        // Operands come from 301..499, so hasilHitung lies in 602..998; for example, 350 + 480
        // gives 830.
        angka1 = Random.Range(301, 500);
        angka2 = Random.Range(301, 500);
        hasilHitung = angka1 + angka2;

        soal.text = angka1 + " + " + angka2;
    }
    public void acakposisi()
    {
        int temp;
        // dbpos is reset to 0..jumlah-1, then entry 0 trades places with a random entry. With
        // jumlah 4 and acak 2, dbpos is [2,1,0,3], so the correct sum spawns at posisi[2].
        for (int i = 0; i < jumlah; i++)
        {  ///urutkan a
            dbpos[i] = i;
        }
        for (int i = 0; i < jumlah; i++)
        {   ///tamipilkan urutan
            Debug.Log("sebelum");
            Debug.Log("posisi " + i + " =" + dbpos[i]);

        }
        //acak urutan a b c 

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

    private void UpdateScore()
    {
        scoreText.text = "Score: " + score;
    }

    int randomenemy()
    {
        // The int overload excludes the upper bound, so any prefab in objek can be spawned.
        return Random.Range(0, objek.Length);
    }



    IEnumerator waktu()
    {
        // Created once, with their length taken from jumlah at coroutine start.
        dbpos = new int[jumlah];
        dbJwb = new int[jumlah];
        while (true)
        {
            // The problem comes first so that simpanJawaban has hasilHitung; Trueopsi is safe to
            // read early since slot 0 is never re-rolled.
            acaksoal();
            acakposisi();
            simpanJawaban(hasilHitung);
            Trueopsi = dbJwb[0];
            cekJawabanSama();
            for (int step = 0; step < jumlah; step++)
            {

                enemy = Instantiate(objek[randomenemy()], posisi[dbpos[step]].position, posisi[dbpos[step]].rotation);
                cekobjek = cekobjek + 1;
                enemy.GetComponent<Rigidbody>().drag = speed;
                spawntex(dbpos[step], step);

                yield return new WaitForSeconds(delayspawn);
            }

            // Starting at the default of 13, drag reaches 1 after twelve rounds. delay is cut by
            // 1.5 in only eleven of them, 16.5 seconds altogether.
            if (speed > 1)
            {
                speed = speed - 1f;
            }

            yield return new WaitForSeconds(delay); // Delay in terms of level in a game.
            if (speed > 1)
            {
                delay = delay - 1.5f;
            }
            // Three or more mistakes open the results panel, set timeScale to 0 and end the round
            // loop.
            if (kesalahan > 2)
            {
                if (panelNextLevel.gameObject.activeInHierarchy == false)
                {
                    gameover.enabled = false; butover.gameObject.SetActive(false);
                    berhasil.enabled = true; butasil.gameObject.SetActive(true);
                    panelNextLevel.gameObject.SetActive(true);
                    Time.timeScale = 0f;

                    scoremuncul.enabled = true;
                    scoremuncul.text = "Score : " + score;
                    yield break;
                }
                else
                {
                    // Reached when the panel is already open: it is hidden, time resumes and
                    // rounds go on.
                    panelNextLevel.gameObject.SetActive(false);
                    Time.timeScale = 1f;
                }
            }

        }
    }

}
