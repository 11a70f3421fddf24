/*
 * Runs a multiplication quiz in endless rounds. A coroutine draws two factors and stores their
 * product at answer slot 0, with random decoys after it. It then moves that slot to a random spawn
 * point and spawns one enemy and one number text per answer. Touch scripts read Trueopsi and ft2,
 * raise kesalahan and call AddScore, so those fields are shared. Once kesalahan passes 2, the
 * coroutine opens the end panel, freezes time and stops.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Level9mod : MonoBehaviour
{
    public int cekobjek;
    public GameObject enemy;
    /// <summary>
    /// Rigidbody drag for every spawned enemy and number; lowered by 1 after each round while above
    /// 1.
    /// </summary>
    public float speed = 13.0f;
    public Button butover;
    public Button butasil;
    public RawImage gameover;
    public RawImage berhasil;
    public Text ft, soal;
    public int score;
    /// <summary>
    /// ft2 is replaced by each new number clone, so a script reading ft2.text sees the latest one.
    /// </summary>
    public Text scoreText, ft2, scoremuncul;
    public Transform paren;

    public Transform panelNextLevel;

    public Vector3 offset;
    public GameObject[] objek;
    public Transform[] posisi;
    public float delay, delayspawn;
    /// <summary>
    /// jumlah is the answer count per round; since dbpos values index posisi, it must not exceed
    /// posisi.Length.
    /// </summary>
    public int angka1, angka2, hasilHitung, jumlah;
    public int Trueopsi;

    public int[] dbpos, dbJwb;
    public int penandajwb;
    public int kesalahan, tandaoperasi;

    void Start()
    {
        panelNextLevel.gameObject.SetActive(false);
        // Reset because Time.timeScale is global and the coroutine sets it to 0 when the game
        // ends.
        Time.timeScale = 1;
        kesalahan = 0;

        score = 0;
        UpdateScore();
        StartCoroutine(waktu());
    }

    void simpanJawaban(int jwb)
    {
        // Decoys run from 1 to 99 because the int upper bound of Random.Range is exclusive.
        dbJwb[0] = jwb;

        for (int i = 1; i < jumlah; i++)
        {
            dbJwb[i] = Random.Range(1, 100);
        }
    }
    /// <summary>
    /// Redraws a decoy whenever it matches an earlier or later slot, so the correct answer never
    /// appears twice. A redrawn value is compared against every slot
    /// again.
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

                    //acak ulang jika ada jawaban yang sama

                    dbJwb[i] = Random.Range(1, 100);
                    j = -1; // the new value is checked against every slot again
                }
            }
        }
    }

    //membuat text

    void spawntex(int posisitext, int step)
    {

        ft2 = Instantiate(ft);
        ft2.GetComponent<Rigidbody>().drag = speed;



        float original = offset.x;
        // Widens x by 0.16 for one-digit and 0.06 for three-digit values, keeping its sign: -0.2
        // with value 7 becomes -0.36; two-digit values keep it.
        if (dbJwb[step].ToString().Length == 1)
        {
            if (offset.x < 0)
            {
                offset.x = offset.x * -1;
                offset.x += 0.16f;
                offset.x = offset.x * -1;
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
                offset.x = offset.x * -1;
                offset.x += 0.06f;
                offset.x = offset.x * -1;
            }
            else
            {
                offset.x += 0.06f;
            }

        }
        ft2.text = dbJwb[step].ToString();
        ft2.transform.parent = paren;
        ft2.transform.position = new Vector3((posisi[posisitext].position.x + offset.x),
                                              (posisi[posisitext].position.y + offset.y),
                                               (posisi[posisitext].position.z) - offset.z);
        offset.x = original;

    }
    // Acak Soal

    public void acaksoal()
    {

        // Factors run 1 to 9, so products run 1 to 81; 7 and 8 give 56 and the text 7 x 8.
        angka1 = Random.Range(1, 10);
        angka2 = Random.Range(1, 10);

        hasilHitung = angka1 * angka2;
        soal.text = angka1 + " x " + angka2;
    }

    public void acakposisi()
    {   int temp;
        for ( int i=0;i<jumlah;i++){
            dbpos[i]=i;
        }

        for(int j=0;j<jumlah;j++){
            Debug.Log("sebelum");
            Debug.Log("posisi "+j+" ="+dbpos[j]);
        }

        // Only slot 0 is swapped, moving the correct answer to a random spawn point: with jumlah 4
        // and random 2, dbpos becomes 2,1,0,3.
        int random= Random.Range(0, jumlah);
        temp=dbpos[0];
        dbpos[0]=dbpos[random];
        dbpos[random]=temp;

        for(int j=0;j<jumlah;j++){
            Debug.Log("sesudah");
            Debug.Log("posisi "+j+" ="+dbpos[j]);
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
        // The int upper bound is exclusive, so any prefab in objek can be picked.
        return Random.Range(0, objek.Length);
    }
    IEnumerator waktu()
    {
        dbpos = new int[jumlah];
        dbJwb = new int[jumlah];

        while (true)
        {

            acaksoal();// menentukan soal

            acakposisi();//menentukan posisi angka yang jawaban di jumlah jawaban pertanyaan

            simpanJawaban(hasilHitung);//jawaban true disimpan di array index ke 0

            // cekJawabanSama redraws only indices from 1 up, so Trueopsi still equals slot 0
            // afterwards.
            Trueopsi = dbJwb[0];
            cekJawabanSama();

            for (int i = 0; i < jumlah; i++)
            {
                // Answer i and its enemy share spawn point dbpos[i], pairing each enemy with its
                // number.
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
            // speed is already lowered here, so with speed starting at 13, delay drops on 11
            // rounds, 16.5 seconds in all.
            if (speed > 1)
            {
                delay = delay - 1.5f;
            }
            // Checked once per round after the delay, so the end check runs at the end of the
            // round with the third wrong hit.
            if (kesalahan > 2)
            {
                if (!panelNextLevel.gameObject.activeInHierarchy)
                {

                    gameover.enabled = false;
                    butover.gameObject.SetActive(false);
                    berhasil.enabled = true;
                    butasil.gameObject.SetActive(true);
                    panelNextLevel.gameObject.SetActive(true);
                    // The loop ends once the panel shows, so no new round starts behind it.
                    Time.timeScale = 0;
                    scoremuncul.enabled=true;
                    scoremuncul.text="Score : "+score ;
                    yield break;

                }
                else
                {

                    panelNextLevel.gameObject.SetActive(false);
    
                    Time.timeScale = 1;
                }

            }

        }
    }
}
