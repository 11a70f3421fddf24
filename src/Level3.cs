/*
 * Runs an endless addition quiz as a coroutine. Each round it draws two numbers from 21 to 29 and
 * sums them. It puts the sum in dbJwb slot 0 with distinct random wrong answers from 42 to 59,
 * moves the correct slot to a random spawn point, and spawns one random prefab plus one number
 * label per slot. Start first hides panelNextLevel and resets time, score and misses. Other
 * scripts report through AddScore, Trueopsi and kesalahan, and after more than two misses the loop
 * shows the panel, freezes time and ends.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class Level3 : MonoBehaviour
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
    /// Drops by one per round from 13 down to 1 and becomes the drag of every spawned prefab and
    /// label.
    /// </summary>
    public float speed = 13;
    public int jumlah;
    public int score;
    public int angka1;
    public int angka2;
    public int hasilHitung;
    public int Trueopsi;
    public int penandajwb;
    /// <summary>
    /// Miss counter; this class only resets it and checks it after each round.
    /// </summary>
    public int kesalahan;
    public int tandaoperasi;
     public int[] dbpos;
     public int[] dbJwb;
    void Start()
    {
        panelNextLevel.gameObject.SetActive(false);
        Time.timeScale=1;
        kesalahan=0;
        score=0;
        UpdateScore();
       StartCoroutine(waktu());
     
    }
     void simpanJawaban(int jwb)
    {
        
        // Fillers cover the same band as the possible sums (42 to 58), so 25 + 28 = 53 can appear
        // among fillers such as 44 and 57.
        dbJwb[0]=jwb;
        for (int i = 1; i < jumlah; i++)
        {
            dbJwb[i] = Random.Range(42, 60);
        }

    }
    /// <summary>
    /// Single pass; a rerolled value is checked again against every slot.
    /// </summary>
    void cekJawabanSama()
    {
        
         for(int i=1;i<jumlah;i++) 
        {
           for(int j=0;j<jumlah;j++)
           {
               if(dbJwb[i]==dbJwb[j])
               {
                   if(i==j)
                   {
                       continue;
                   }
                   else
                   {
                   // Rerolls use the same 42 to 59 range; slot 0 is never rerolled.
                   dbJwb[i]=Random.Range(42,60);
                   j = -1; // the new value is checked against every slot again
                   }
                   
               }
           }
        }
    }
  
     void spawntex(int posisitext,int step)
   {
      
     
    
    // The clone is stored in the shared ft2 field, so ft2 refers to the newest label afterwards.
    ft2 = Instantiate(ft);
       ft2.GetComponent<Rigidbody>().drag=speed;
       // offset.x is restored at the end, so the nudge applies to this label only.
       float original=offset.x;
       //mengatur posisi text di kontain nya benda 
       if(dbJwb[step].ToString().Length==1)
       {
           // All values here have two digits, so neither nudge applies and the label keeps the
           // plain offset.
           if(offset.x<0)
           {
           offset.x*=-1;
            offset.x+=0.16f;
            offset.x*=-1;
           }
           else
           {
               offset.x+=0.16f;
           }

       }
       if(dbJwb[step].ToString().Length==3)
       {
           if(offset.x<0)
           {
           offset.x*=-1;
            offset.x+=0.06f;
            offset.x*=-1;
           }
           else
           {
               offset.x+=0.06f;
           }

       }
    ft2.text = dbJwb[step].ToString();
     ft2.transform.parent = paren;
    // The label is placed at the spawn point plus offset, with z subtracted.
    ft2.transform.position = new Vector3(posisi[posisitext].position.x + offset.x, posisi[posisitext].position.y +offset.y, posisi[posisitext].position.z - offset.z);
       offset.x=original;
    }
     public void acaksoal()
   {

    angka1 = Random.Range(21, 30);
    angka2 = Random.Range(21, 30);
    hasilHitung = angka1 + angka2;
    soal.text = angka1 + " + " + angka2; 
       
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
        // Only slot 0 is swapped, with a random slot; for example, jumlah 4 with rand 2 gives
        // dbpos 2,1,0,3.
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
     /// The int upper bound is exclusive, so any prefab can be used.
     /// </summary>
     int randomenemy()
   {
       return Random.Range(0,objek.Length);
   }
    IEnumerator waktu()
    {
        // Both arrays are sized once from jumlah, and posisi needs at least jumlah entries.
        dbpos=new int[jumlah];
        dbJwb=new int[jumlah];
        while (true)
        {
            
            acaksoal();
            acakposisi();
            simpanJawaban(hasilHitung);
            // This still equals dbJwb[0] after cekJawabanSama, which never changes slot 0.
            Trueopsi=dbJwb[0];
            cekJawabanSama();
            
            for (int i = 0; i <jumlah; i++)
            {
                GameObject enemy = Instantiate(objek[randomenemy()], posisi[dbpos[i]].position,posisi[dbpos[i]].rotation);
                cekobjek++;
                enemy.GetComponent<Rigidbody>().drag=speed;
                spawntex(dbpos[i],i);
                // One round takes jumlah times delayspawn plus delay.
                yield return new WaitForSeconds(delayspawn);
            }
             if(speed>1)
            {
                speed--;
            }
            yield return new WaitForSeconds(delay);
            // Delay shrinks only in rounds 1 to 11, by 16.5 seconds in total, because speed
            // reaches 1 in round 12.
            if(speed>1)
            {
            delay-=1.5f;

            }
             // This is checked once per round after the pause, so a third miss ends play at the
             // end of that round.
             if (kesalahan > 2)
                {
                    if(!panelNextLevel.gameObject.activeInHierarchy)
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
                      // Reached only when the panel is already active; it hides the panel and
                      // restores time.
                      panelNextLevel.gameObject.SetActive(false);
                      Time.timeScale=1f;
                    }


                }

        }
    }
   
}
