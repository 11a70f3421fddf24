/*
 * Runs the addition round loop for one level. Start resets time, mistakes and score, then starts
 * the waktu coroutine. Each round waktu poses a sum, puts the correct answer in slot 0 of dbJwb
 * with random distractors after it, picks the spawn point for the answer, and spawns one physics
 * object and one number label per spawn point. Each round also lowers the drag on new spawns and
 * shortens the pause before the next round. After each round the mistake count decides whether the
 * result panel opens and time stops.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Level4 : MonoBehaviour
{
    /// <summary>
    /// Incremented once per object spawned by waktu and never reset in this class.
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
    /// Drag given to each new object and label; waktu lowers it by 1 per round until it reaches 1.
    /// </summary>
    public float speed = 13f;
    public Transform paren;

    /// <summary>
    /// Label position relative to its spawn point: x and y are added, z is subtracted. spawntex
    /// widens x for one label and then restores it.
    /// </summary>
    public Vector3 offset;


    public Transform panelNextLevel;

    public GameObject[] objek;
    public Transform[] posisi;
    /// <summary>
    /// Pause after a round's spawns, in scaled seconds; cut by 1.5 each round while speed stays
    /// above 1.
    /// </summary>
    public float delay;
    public float delayspawn;
    /// <summary>
    /// Answers and spawns per round, and the length of dbpos and dbJwb; posisi needs at least this
    /// many entries.
    /// </summary>
    public int jumlah;
    public int score;

    public int angka1;
    public int angka2;
    public int hasilHitung;
    public int Trueopsi;
    /// <summary>
    /// Mistake count: Start resets it, and waktu reads it only once a round has finished.
    /// </summary>
    public int penandajwb;
    public int kesalahan;
    public int tandaoperasi;
    /// <summary>
    /// dbpos[i] is the index into posisi where answer i is shown.
    /// </summary>
    public int[] dbpos;
    public int[] dbJwb;
    // Start is called before the first frame update
    void Start()
    {
        panelNextLevel.gameObject.SetActive(false);
        // timeScale is global and waktu sets it to 0 when the game ends, so it is set back to 1
        // here.
        Time.timeScale = 1f;
        kesalahan = 0;
        score = 0;
        UpdateScore();
        StartCoroutine(waktu());
    }
    /// <summary>
    /// Random.Range with ints excludes the max, so distractors are 62 to 79. Sums are 62 to 78, so
    /// a distractor can equal the answer until cekJawabanSama rerolls it.
    /// </summary>
    void simpanJawaban(int jwb)
    {
        dbJwb[0] = jwb;
        for (int i = 1; i < jumlah; i++)
        {
            dbJwb[i] = Random.Range(62, 80);
        }
    }
    /// <summary>
    /// Rerolls any distractor that equals an earlier or later slot. Slot 0 is never rewritten, so
    /// the correct answer survives. A rerolled value is checked again against every slot.
    /// </summary>
    void cekJawabanSama()
    {
        // The reroll range has 18 values and includes the answer, so at most 17 distinct
        // distractors exist and jumlah must be 18 or less for this loop to finish.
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
                        dbJwb[i] = Random.Range(62, 80);
                        j = -1; // the new value is checked against every slot again
                    }
                }
            }
        }
    }
    //texpanel
    void spawntex(int posisitext, int step)
    {
        // Clones the ft template for each label, and ft2 keeps only the latest clone. The template
        // needs a Rigidbody because its drag is set.
        ft2 = Instantiate(ft);
        ft2.GetComponent<Rigidbody>().drag = speed;

        // Saved so the width tweak below affects this label only.
        float original = offset.x;
        // One-digit values move 0.16 further from the spawn point and three-digit values 0.06.
        // Two-digit values keep the base offset. Every value in this level has two digits, so
        // neither branch runs here.
        if (dbJwb[step].ToString().Length == 1)
        {
            // Flipping the sign, adding and flipping back grows the size of x but keeps its side.
            // For example, -0.3 becomes -0.46, and an x of exactly 0 is treated as positive.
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
        // Set in world space after parenting, so the parent does not shift the computed spot.
        ft2.transform.position = new Vector3(posisi[posisitext].position.x + offset.x, posisi[posisitext].position.y + offset.y, posisi[posisitext].position.z - offset.z);

        offset.x = original;
    }
    public void acaksoal()
    {
        // Each addend is 31 to 39, so hasilHitung is 62 to 78 and always two digits.
        angka1 = Random.Range(31, 40);
        angka2 = Random.Range(31, 40);
        hasilHitung = angka1 + angka2;
        soal.text = angka1 + " + " + angka2;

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
        // Only slot 0 is swapped with a random slot r. The answer moves to spawn point r and the
        // distractor for r moves to point 0. For example, with jumlah 4 and r 2, dbpos becomes
        // {2,1,0,3}; r 0 leaves the order unchanged.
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
        // Any prefab in objek can be chosen, with repeats allowed.
        return Random.Range(0, objek.Length);
    }

    IEnumerator waktu()
    {
        // Allocated once, so changing jumlah later does not resize them.
        dbpos = new int[jumlah];
        dbJwb = new int[jumlah];
        while (true)
        {
            acaksoal();
            acakposisi();
            simpanJawaban(hasilHitung);
            // Read before cekJawabanSama, which is correct because slot 0 is never rerolled.
            Trueopsi = dbJwb[0];
            cekJawabanSama();
            for (int i = 0; i < jumlah; i++)
            {
                // Spawn point dbpos[i] gets the object and the label for dbJwb[i], one pair per
                // delayspawn.
                var enemy = Instantiate(objek[randomenemy()], posisi[dbpos[i]].position, posisi[dbpos[i]].rotation);
                cekobjek++;
                enemy.GetComponent<Rigidbody>().drag = speed;
                spawntex(dbpos[i], i);
                yield return new WaitForSeconds(delayspawn);
            }
            // Starting from the default 13, drag reaches 1 after 12 rounds and then stays there.
            if (speed > 1f)
            {
                speed--;
            }
            yield return new WaitForSeconds(delay);
            // Checked after the decrement, so with the default 13 the delay is cut in 11 rounds,
            // 16.5 seconds in total.
            if (speed > 1f)
            {
                delay -= 1.5f;
            }
            // Three or more mistakes end the game: timeScale 0 freezes the level and the round loop
            // ends.
            if (kesalahan > 2)
            {
                // If the panel is already showing when the limit is reached, it is hidden, time
                // resumes and the rounds go on.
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
