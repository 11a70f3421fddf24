/*
 * Runs an endless addition quiz as a coroutine. Each round it draws a sum and fills dbJwb with the
 * correct answer in slot 0 and distinct random wrong answers in the other slots. It then moves the
 * correct slot to a random spawn point and spawns one random prefab plus one number label per
 * slot. Each round lowers the drag on spawned Rigidbodies and shortens the pause between rounds.
 * Other scripts report back through the public AddScore, Trueopsi and kesalahan members, and once
 * kesalahan passes 2 the coroutine shows panelNextLevel, freezes time and stops.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class Level1 : MonoBehaviour
{
    /// <summary>
    /// Running count of prefabs spawned by waktu; this class only increments it.
    /// </summary>
    public int cekobjek;
    /// <summary>
    /// Holds the most recently spawned prefab instance; each spawn overwrites it.
    /// </summary>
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
    public Transform panelNextLevel;
    public Vector3 offset;
    public GameObject[] objek;
    public Transform[] posisi;
    public float delay;
    public float delayspawn;
    /// <summary>
    /// Drops by one per round from 13 down to 1 and is written to the drag of every spawned prefab
    /// and label, so later rounds use less drag.
    /// </summary>
    public float speed = 13;
    public int jumlah;
    public int score;
    public int angka1;
    public int angka2;
    public int hasilHitung;
    /// <summary>
    /// Correct answer of the current round, copied from dbJwb[0] and left public so other scripts
    /// can compare against it.
    /// </summary>
    public int Trueopsi;
    public int penandajwb;
    /// <summary>
    /// Miss counter; this class only resets it in Start and reads it at the end of each round.
    /// </summary>
    public int kesalahan;
    public int tandaoperasi;
    /// <summary>
    /// dbpos[i] is the posisi index where answer slot i spawns, so posisi needs at least jumlah
    /// entries.
    /// </summary>
    public int[] dbpos;
    public int[] dbJwb;
    void Start()
    {
        scoremuncul.enabled = false;
        kesalahan=0;
        score=0;
        UpdateScore();
       StartCoroutine(waktu());
     
    }
     void simpanJawaban(int jwb)
    {
        
        // Wrong answers follow the digit count of the correct one: 7 gets fillers from 1 to 9, and
        // 12 gets fillers from 10 to 19, because Random.Range excludes its int upper bound.
        dbJwb[0]=jwb;
        if(dbJwb[0].ToString().Length==1)
        {
            for(int i=1;i<jumlah;i++)
            {
                dbJwb[i]=Random.Range(1,10);
            }

        }
        else  
        {  
           for(int i=1;i<jumlah;i++) 
            {
                 dbJwb[i]=Random.Range(10,20);
                
           } 
        }
    }

    /// <summary>
    /// Rerolls any wrong answer equal to another slot; the second pass catches clashes made by the
    /// first reroll and rechecks its own rerolls.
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
                   // Rerolls draw from 1 to 9 whatever range simpanJawaban used; slot 0 is never
                   // rerolled, so the correct answer is never changed.
                   dbJwb[i]=Random.Range(1,10);
                   }
                   
               }
           }
        }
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
                   dbJwb[i]=Random.Range(1,10);
                   j = -1; // the new value is checked against every slot again
                   }
                   
               }
           }
        }

    }
  
     void spawntex(int posisitext,int step)
   {
      
     
    
    // The clone is stored in the shared ft2 field, so after this call ft2 refers to the newest
    // label rather than the template ft.
    ft2 = Instantiate(ft);
       ft2.GetComponent<Rigidbody>().drag=speed;
       // offset.x is nudged for this label only and restored at the end, so the shared offset is
       // the same on every call.
       float original=offset.x;
       // The nudge grows the magnitude and keeps the sign: with offset.x at -0.2 a one-digit
       // number gets -0.36, and with 0.2 it gets 0.36; two-digit numbers get no nudge.
       if(dbJwb[step].ToString().Length==1)
       {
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
    // The label is placed at the chosen spawn point shifted by offset, with z subtracted rather
    // than added.
    ft2.transform.position = new Vector3(posisi[posisitext].position.x + offset.x, posisi[posisitext].position.y +offset.y, posisi[posisitext].position.z - offset.z);
       offset.x=original;
    }
     public void acaksoal()
   {

    angka1 = Random.Range(1, 10);
    angka2 = Random.Range(1, 10);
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
        // Only slot 0, the correct answer, is swapped with one random slot, and rand can be 0,
        // which leaves the order unchanged. For example, jumlah 4 with rand 2 gives dbpos 2,1,0,3.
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
        // newScoreValue may be negative, and the total is not clamped.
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
       return Random.Range(0,objek.Length);
   }
    IEnumerator waktu()
    {
        // Both arrays are sized once from jumlah, so changing jumlah after the coroutine starts
        // does not resize them.
        dbpos=new int[jumlah];
        dbJwb=new int[jumlah];
        while (true)
        {
            
            acaksoal();
            acakposisi();
            simpanJawaban(hasilHitung);
            // Taking this before cekJawabanSama still matches dbJwb[0], since that method never
            // changes slot 0.
            Trueopsi=dbJwb[0];
            cekJawabanSama();
            
            for (int i = 0; i <jumlah; i++)
            {
                // Answer slot i spawns at point dbpos[i], and spawntex gets the same point and
                // slot, so each label lands on its prefab.
                enemy = Instantiate(objek[randomenemy()], posisi[dbpos[i]].position,posisi[dbpos[i]].rotation);
                cekobjek++;
                enemy.GetComponent<Rigidbody>().drag=speed;
                spawntex(dbpos[i],i);
                // With spawns spaced by delayspawn, one round takes jumlah times delayspawn plus
                // delay.
                yield return new WaitForSeconds(delayspawn);
            }
             if(speed>1)
            {
                speed--;
            }
            yield return new WaitForSeconds(delay);
            // Speed falls from 13 to 1 over twelve rounds, but delay is cut only while speed is
            // still above 1 after the decrement. It therefore shrinks in rounds 1 to 11 only, by
            // 16.5 seconds in total.
            if(speed>1)
            {
            delay-=1.5f;

            }
            Debug.Log("kesalhan === "+kesalahan);
             // This is checked once per round after the pause, so a third miss ends play at the
             // end of that round, not at once.
             if (kesalahan > 2) //menentukan jumlah nilai untuk lanjut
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
                      // Reached only when the panel is already active; it hides the panel again,
                      // restores normal time and lets the loop go on.
                      panelNextLevel.gameObject.SetActive(false);
                      Time.timeScale=1f;
                    }


                }

        }
    }
   

  
}
