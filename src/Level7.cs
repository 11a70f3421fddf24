/*
 * Runs a subtraction level with operands in the teens. A coroutine started by Start repeats
 * rounds: it forms a subtraction whose answer is never negative, puts that answer in dbJwb slot 0
 * with random distinct distractors in the other slots, swaps the answer onto a random spawn point,
 * and spawns a physics object plus a number label at each point. Drag on spawns and the pause
 * between rounds shrink round by round. After each round the mistake count decides whether to show
 * the result panel and set timeScale to 0.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Level7 : MonoBehaviour
{
    /// <summary>
    /// Number of objects spawned so far; not reset in this class.
    /// </summary>
    public int cekobjek;
    public Button butover;
    public Button butasil;
    public RawImage gameover;
    public RawImage berhasil;
    public Text ft;
    public Text soal;
    public Text scoreText;
    public Text ft2;
    public Text scoremuncul;
    /// <summary>
    /// Drag for new spawns; waktu reduces it by 1 each round, never below 1.
    /// </summary>
    public float speed = 13f;
    public Transform paren;

    /// <summary>
    /// x and y are added to the spawn position and z is subtracted; spawntex widens x temporarily.
    /// </summary>
    public Vector3 offset;


    public Transform panelNextLevel;

    public GameObject[] objek;
    public Transform[] posisi;
    /// <summary>
    /// Delay after a round's spawns, reduced by 1.5 per round while speed is above 1.
    /// </summary>
    public float delay;
    public float delayspawn;
    /// <summary>
    /// Number of slots and spawns per round. dbpos and dbJwb are allocated at this length, and
    /// posisi must have at least as many entries.
    /// </summary>
    public int jumlah;
    public int score;

    public int angka1;
    public int angka2;
    public int hasilHitung;
    public int Trueopsi;
    public int penandajwb;
    /// <summary>
    /// Start resets it to 0, and waktu checks it after each round.
    /// </summary>
    public int kesalahan;
    public int tandaoperasi;
    /// <summary>
    /// dbpos[i] tells which posisi entry shows answer i.
    /// </summary>
    public int[] dbpos;
    public int[] dbJwb;
    // Start is called before the first frame update
    void Start()
    {
        panelNextLevel.gameObject.SetActive(false);
        // The end of the game leaves the global timeScale at 0, so it is reset here.
        Time.timeScale = 1f;
        kesalahan = 0;
        score = 0;
        UpdateScore();
        StartCoroutine(waktu());
    }
    void simpanJawaban(int jwb)
    {
        // Distractors are 1 to 9, since Random.Range excludes its int max.
        dbJwb[0] = jwb;
        for (int i = 1; i < jumlah; i++)
        {
            dbJwb[i] = Random.Range(1, 10);
        }
    }
    /// <summary>
    /// Duplicates of another slot are rerolled, and slot 0 is never touched. Rerolled values are
    /// checked again.
    /// </summary>
    void cekJawabanSama()
    {
        // With 9 distractor values and the answer possibly among them, jumlah above 9 can make
        // this reroll loop endless.
        for (int i = 1; i < jumlah; i++)
        {
            for (int j = 0; j < jumlah; j++)
            {
                if (dbJwb[i] == dbJwb[j])
                {
                    if (i == j)
                    {
                    }
                    else
                    {
                        dbJwb[i] = Random.Range(1, 10);
                        j = -1; // the new value is checked against every slot again
                    }
                }
            }
        }
    }
    //texpanel
    void spawntex(int posisitext, int step)
    {
        // Makes a new label from ft each call. The template needs a Rigidbody because drag is set
        // on it.
        ft2 = Instantiate(ft);
        ft2.GetComponent<Rigidbody>().drag = speed;

        // Saved and restored so the widening affects only this label.
        float original = offset.x;
        // Answers are 0 to 8 and distractors are 1 to 9, so every label is one digit and gets the
        // 0.16 widening. For example, offset.x -0.2 becomes -0.36.
        if (dbJwb[step].ToString().Length == 1)
        {
            // Growing the size while keeping the sign; an x of exactly 0 takes the positive
            // branch.
            if (offset.x < 0)
            {
                offset.x = offset.x * -1;
                offset.x = offset.x + 0.16f;
                offset.x = offset.x * -1;
            }
            else
            {
                offset.x = offset.x + 0.16f;
            }

        }
        if (dbJwb[step].ToString().Length == 3)
        {
            if (offset.x < 0)
            {
                offset.x = offset.x * -1;
                offset.x = offset.x + 0.06f;
                offset.x = offset.x * -1;
            }
            else
            {
                offset.x = offset.x + 0.06f;
            }
        }

        ft2.text = dbJwb[step].ToString();

        ft2.transform.parent = paren;
        // Placed in world space after parenting, so the parent leaves the spot unchanged.
        ft2.transform.position = new Vector3(posisi[posisitext].position.x + offset.x, posisi[posisitext].position.y + offset.y, posisi[posisitext].position.z - offset.z);

        offset.x = original;
    }
    public void acaksoal()
    {
        // Operands are 11 to 19.
        angka1 = Random.Range(11, 20);
        angka2 = Random.Range(11, 20);
        // The smaller number is always subtracted, so the answer is 0 to 8. For example, 12 and 17
        // give "17 - 12" = 5.
        if (angka1 > angka2)
        {
            hasilHitung = angka1 - angka2;
            soal.text = angka1 + " - " + angka2;
        }
        else
        {
            hasilHitung = angka2 - angka1;
            soal.text = angka2 + " - " + angka1;
        }

    }
    public void acakposisi()
    {
        int i, temp;
        for (i = 0; i < jumlah; i++)
        {
            dbpos[i] = i;
        }
        for (i = 0; i < jumlah; i++)
        {
            Debug.Log("sebelum");
            Debug.Log("posisi " + i + " =" + dbpos[i]);
        }
        // One swap of slot 0 with a random r sends the answer to point r and the distractor for r
        // to point 0. If r is 0, the order is unchanged.
        int r = Random.Range(0, jumlah);
        temp = dbpos[0];
        dbpos[0] = dbpos[r];
        dbpos[r] = temp;
        for (i = 0; i < jumlah; i++)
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
        // Chooses from all of objek, and duplicates may occur.
        return Random.Range(0, objek.Length);
    }

    IEnumerator waktu()
    {
        // Sized once from jumlah at the start of the coroutine.
        dbpos = new int[jumlah];
        dbJwb = new int[jumlah];
        while (true)
        {
            acaksoal();
            acakposisi();
            simpanJawaban(hasilHitung);
            // Safe to read before the reroll because slot 0 is never modified there.
            Trueopsi = dbJwb[0];
            cekJawabanSama();
            for (int i = 0; i < jumlah; i++)
            {
                // For answer i, an object and a label spawn at posisi[dbpos[i]], one pair per
                // delayspawn.
                var enemy = Instantiate(objek[randomenemy()], posisi[dbpos[i]].position, posisi[dbpos[i]].rotation);
                cekobjek++;
                enemy.GetComponent<Rigidbody>().drag = speed;
                spawntex(dbpos[i], i);
                yield return new WaitForSeconds(delayspawn);
            }
            // With the default 13, drag reaches its floor of 1 after 12 rounds.
            if (speed > 1f)
            {
                speed--;
            }
            yield return new WaitForSeconds(delay);
            if (speed > 1f)
            {
                // Only runs while the lowered speed is still above 1, so from 13 it gives 11 cuts,
                // 16.5 seconds in total.
                delay -= 1.5f;
            }
            // On the third mistake the result panel opens, timeScale goes to 0 and this coroutine
            // ends.
            if (kesalahan > 2)
            {
                // If the panel is already visible, it is hidden and time resumes, and the loop
                // goes on.
                if (!panelNextLevel.gameObject.activeInHierarchy)
                {
                    gameover.enabled = false;
                    butover.gameObject.SetActive(false);
                    berhasil.enabled = true;
                    butasil.gameObject.SetActive(true);
                    panelNextLevel.gameObject.SetActive(true);
                    Time.timeScale = 0f;
                    scoremuncul.enabled = true;
                    scoremuncul.text = "Score : " + score;
                    yield break;
                }
                else
                {
                    panelNextLevel.gameObject.SetActive(false);
                    Time.timeScale = 1f;
                }
            }
        }


    }

}
