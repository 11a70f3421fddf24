/*
 * Runs an addition quiz in rounds on two numbers from 51..99. The waktu coroutine, started from
 * Start, builds jumlah answers with the correct sum in slot 0. It spawns one enemy and one text
 * label per answer at the posisi points, and dbpos sends the correct answer to a random point.
 * Each round lowers drag and the pause between rounds. When kesalahan exceeds two, the results
 * panel opens and time freezes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Level1mod : MonoBehaviour
{
    public int cekobjek;
    public GameObject enemy;
    public Button butover;
    public Button butasil;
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
    /// dbJwb holds the answers, with the correct sum in slot 0; dbpos maps each answer slot to a
    /// posisi index. Both are sized to jumlah when waktu starts.
    /// </summary>
    public int[] dbpos, dbJwb;

    // Start is called before the first frame update
    void Start()
    {
        panelNextLevel.gameObject.SetActive(false);
        // Time.timeScale is global, so a 0 left by an earlier results panel would keep this scene
        // frozen without this reset.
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
            // Wrong answers come from 102..199, the same span as the sums 102..198, so one can
            // equal the correct sum until cekJawabanSama runs.
            dbJwb[i] = Random.Range(102, 200);

        }
    }

    private void cekJawabanSama()
    {
        // Slot 0, the correct sum, is never re-rolled. In this pass a re-rolled value is compared
        // only with the slots after j.
        for(int i = 1; i < jumlah; i++)
        {
            for(int j = 0; j < jumlah; j++)
            {
                if(dbJwb[i] == dbJwb[j])
                {
                    if (i == j) { continue; }

                    dbJwb[i] = Random.Range(102, 200);
                }
               

            }
        }
        // A second pass catches duplicates created by re-rolls in the first pass and rechecks
        // its own re-rolls, so no repeat is left.
        for(int i = 1; i < jumlah; i++)
        {
            for(int j = 0; j < jumlah; j++)
            {
                if (dbJwb[i] == dbJwb[j])
                {
                    if (i == j) { continue; }

                    dbJwb[i] = Random.Range(102, 200);
                    j = -1; // the new value is checked against every slot again
                }
            }
        }
    }
    ///spawn text opsi soal
    private void spawntex(int posisitext,int step)
    {
        ft2 = Instantiate(ft);
        ft2.GetComponent<Rigidbody>().drag = speed;

        // offset.x is put back at the end, so each label starts from the inspector value. Every
        // answer here has three digits, so the one-digit branch is not taken.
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
             offset.x =  offset.x + 0.16f;
            }

        }
        if (dbJwb[step].ToString().Length == 3)
        {
            if (offset.x < 0f)
            {
                //membuat minus menjadi plus
                offset.x = offset.x * -1f;
                offset.x *= -1;
            }
            else
            {
                offset.x = offset.x + 0f;
            }
        }

        ft2.text = dbJwb[step].ToString(); ///rubah text yg akan hilang
        
        // Parenting keeps the world position, so the label is placed in world space next, at the
        // same point as its enemy, with z reduced by offset.z.
        ft2.transform.parent = paren;
        ft2.transform.position = new Vector3(posisi[posisitext].position.x + offset.x, posisi[posisitext].position.y + offset.y, posisi[posisitext].position.z - offset.z);

        offset.x = original;
    }
    public void acaksoal()
    {   //acak soal

        // Range(51, 100) yields 51..99, so hasilHitung lies in 102..198; for example, 57 + 86
        // gives 143.
        angka1 = Random.Range(51, 100);
        angka2 = Random.Range(51, 100);
        hasilHitung = angka1 + angka2;

        soal.text = angka1 + " + " + angka2;
    }
    public void acakposisi()
    {
        int temp;
        // dbpos is reset to 0..jumlah-1, then entry 0 is swapped with a random entry. With jumlah
        // 4 and acak 3, dbpos is [3,1,2,0], so the correct sum spawns at posisi[3].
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
        // The int overload excludes the upper bound, so any prefab in objek can be chosen.
        return Random.Range(0, objek.Length);
    }

   

    IEnumerator waktu()
    {
        // Sized once from jumlah, so a later change to jumlah does not resize them.
        dbpos = new int[jumlah];
        dbJwb = new int[jumlah];
        while (true)
        {
            // hasilHitung must exist before simpanJawaban stores it. Trueopsi is taken before
            // deduplication because slot 0 is never changed.
            acaksoal();
            acakposisi();
            simpanJawaban(hasilHitung);
            Trueopsi = dbJwb[0];
            cekJawabanSama();
            for (int step = 0; step < jumlah; step++)
            {

                // The label gets the same spawn point and the same drag as this enemy.
                enemy = Instantiate(objek[randomenemy()], posisi[dbpos[step]].position, posisi[dbpos[step]].rotation);
                cekobjek = cekobjek + 1;
                enemy.GetComponent<Rigidbody>().drag = speed;
                spawntex(dbpos[step], step);
                
                yield return new WaitForSeconds(delayspawn);
            }

            // With the default speed of 13, drag reaches 1 after twelve rounds. delay drops by 1.5
            // in only the first eleven of them, 16.5 seconds in total.
            if (speed > 1)
            {
                speed = speed - 1f;
            }
            
            yield return new WaitForSeconds(delay); // Delay in terms of level in a game.
            if (speed > 1)
            {
                delay = delay - 1.5f;
            }
            // Three or more mistakes show the results panel, freeze time and end the round loop.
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
                    // Only when the panel is already active: it is closed, time runs again and
                    // another round follows.
                    panelNextLevel.gameObject.SetActive(false);
                    Time.timeScale = 1f;
                }
            }

        }
    }

}
