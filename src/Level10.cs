/*
 * Runs an endless subtraction quiz as a coroutine. Each round it draws two numbers from 41 to 49
 * and asks for the larger minus the smaller. It puts that answer in dbJwb slot 0 with distinct
 * random wrong answers from 1 to 9, moves the correct slot to a random spawn point, and spawns one
 * random prefab plus one number label per slot. Start first hides panelNextLevel and resets time,
 * score and misses. Other scripts report through AddScore, Trueopsi and kesalahan, and after more
 * than two misses the loop shows the panel, freezes time and ends.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class Level10 : MonoBehaviour
{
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
    public Transform paren;
    public Transform panelNextLevel;
    public Vector3 offset;
    public GameObject[] objek;
    public Transform[] posisi;
    public float delay;
    public float delayspawn;
    /// <summary>
    /// Drops by one per round from 13 down to 1 and is written to the drag of every spawned prefab
    /// and label.
    /// </summary>
    public float speed = 13;
    /// <summary>
    /// Number of answer slots per round; posisi needs at least this many entries because dbpos
    /// values index it.
    /// </summary>
    public int jumlah;
    public int score;
    public int angka1;
    public int angka2;
    public int hasilHitung;
    public int Trueopsi;
    public int penandajwb;
    /// <summary>
    /// Miss counter; this class only resets it in Start and reads it after each round.
    /// </summary>
    public int kesalahan;
    public int tandaoperasi;
    public int[] dbpos;
    public int[] dbJwb;
    void Start()
    { //diset supaya time scale jadi 1 => berguna untuk melanjutkan ke level selanjutnya
        panelNextLevel.gameObject.SetActive(false);
        Time.timeScale = 1;
        kesalahan=0;
        score=0;
        UpdateScore();
        StartCoroutine(waktu());
    }
    /// <summary>
    /// Wrong answers come from 1 to 9 whatever the correct one is, and the correct answer is at
    /// most 8 here. A filler can therefore equal it, and that case is left to cekJawabanSama.
    /// </summary>
    void simpanJawaban(int jwb)
    {
        dbJwb[0] = jwb;
        for (int i = 1; i < jumlah; i++)
        {
            dbJwb[i] = Random.Range(1, 10);
        }
    }
    /// <summary>
    /// A single pass; a reroll is checked again against every slot.
    /// </summary>
    void cekJawabanSama()
    {
        for (int i = 1; i < jumlah; i++)
        {
            for (int j = 0; j < jumlah; j++)
            {
                if (dbJwb[i] == dbJwb[j]) //cek jawaban nya apakah ada jawaban yang sama
                {
                    if (i == j)
                    {
                        continue;
                    }
                    else
                    {
                        // Slot 0 is never rerolled, so the correct answer is never changed by this
                        // method.
                        dbJwb[i] = Random.Range(1, 10);
                        j = -1; // the new value is checked against every slot again
                    }

                }
            }
        }
        

    }

    void spawntex(int posisitext, int step)
    {



        // The clone is kept in the shared ft2 field, so after this call ft2 refers to the newest
        // label.
        ft2 = Instantiate(ft);
        ft2.GetComponent<Rigidbody>().drag = speed;
        // offset.x is changed for this label only and restored at the end, so the shared offset is
        // the same on every call.
        float original = offset.x;
        //mengatur posisi text di kontain nya benda 
        if (dbJwb[step].ToString().Length == 1)
        {
            // The magnitude grows and the sign is kept, so -0.2 becomes -0.36. Every value in this
            // level has one digit, so each label gets the 0.16 nudge.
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
                offset.x += 0.06f;
                offset.x *= -1;
            }
            else
            {
                offset.x += 0.06f;
            }

        }
        ft2.text = dbJwb[step].ToString();
        ft2.transform.parent = paren;
        // The label is placed at the spawn point shifted by offset, with z subtracted.
        ft2.transform.position = new Vector3(posisi[posisitext].position.x + offset.x, posisi[posisitext].position.y + offset.y, posisi[posisitext].position.z - offset.z);
        offset.x = original;
    }
    public void acaksoal()
    {

        angka1 = Random.Range(41, 50);
        angka2 = Random.Range(41, 50);
        tandaoperasi=Random.Range(1,6);
        // Ordering the operands keeps the result non-negative: 43 and 47 give "47 - 43" and 4, and
        // equal draws give 0.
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
        // Only slot 0 is swapped with a random slot, and rand 0 changes nothing. For example,
        // jumlah 4 with rand 2 gives dbpos 2,1,0,3.
        int rand = Random.Range(0, jumlah);

        temp = dbpos[0];
        dbpos[0] = dbpos[rand];
        dbpos[rand] = temp;
        for (int i = 0; i < jumlah; i++)
        {
            Debug.Log("sesudah");
            Debug.Log("posisi " + i + " =" + dbpos[i]);
        }



    }
    public void AddScore(int newScoreValue)
    {
        // The value may be negative, and the total is not clamped.
        score += newScoreValue;
        UpdateScore();
    }

    void UpdateScore()
    {
        scoreText.text = "Score: " + score;
    }
    /// <summary>
    /// The int upper bound is exclusive, so any prefab in objek can be picked.
    /// </summary>
    int randomenemy()
    {
        return Random.Range(0, objek.Length);
    }
    IEnumerator waktu()
    {
        // Both arrays are sized once, so changing jumlah later does not resize them.
        dbpos = new int[jumlah];
        dbJwb = new int[jumlah];
        while (true)
        {

            acaksoal(); // untuk mngcari soal random
            acakposisi();// untuk mengacak  posisi benda
            simpanJawaban(hasilHitung);
            // This still equals dbJwb[0] after cekJawabanSama, which never changes slot 0.
            Trueopsi = dbJwb[0];
            cekJawabanSama();

            for (int i = 0; i < jumlah; i++) //melakukan perulangan sesui dengan posisi yang diinginkan
            {
                GameObject enemy = Instantiate(objek[randomenemy()], posisi[dbpos[i]].position, posisi[dbpos[i]].rotation);
                cekobjek++;
                enemy.GetComponent<Rigidbody>().drag = speed;
                spawntex(dbpos[i], i);
                // A round takes jumlah times delayspawn plus delay.
                yield return new WaitForSeconds(delayspawn);
            }
            if (speed > 1)  //untuk mengurangi kecepatan secara perulangan
            {
                speed--;
            }
            yield return new WaitForSeconds(delay);
            // Delay is cut only while speed stays above 1 after the decrement, so it shrinks in
            // rounds 1 to 11, by 16.5 seconds in total.
            if (speed > 1)
            {
                delay -= 1.5f;

            }
            //mengontrol kesalahan yang di berikan
            if (kesalahan > 2)
            {
                // The loop ends once the panel shows, so no new round starts behind it.
                if (!panelNextLevel.gameObject.activeInHierarchy)
                {
                    // This runs only after the round's pause, so a third miss takes effect at the
                    // end of the round.
                    gameover.enabled = false;
                    butover.gameObject.SetActive(false);
                    berhasil.enabled = true;
                    butasil.gameObject.SetActive(true);
                    panelNextLevel.gameObject.SetActive(true);
                    Time.timeScale = 0; //berfungsi untuk jikalau tidak lanjut maka text yang muncul gk banyak
                    scoremuncul.enabled = true;
                    scoremuncul.text = "Score : " + score;
                    yield break;

                }
                else
                {
                    // Reached only when the panel is already active; it hides the panel, restores
                    // time and continues the loop.
                    panelNextLevel.gameObject.SetActive(false);
                    Time.timeScale=1; 
                }


            }

        }
    }
}
