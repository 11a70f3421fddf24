using UnityEngine;
using System.Collections;
using UnityEngine.UI;
/// <summary>
/// Addition round with numbers 11 to 19, giving sums 22 to 38, so the wrong answers use 22 to 39 to
/// look plausible.
/// </summary>
public class Level2 : MonoBehaviour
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
    public float speed = 13;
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
    void Start()
    {
        panelNextLevel.gameObject.SetActive(false); //seting panelnextlevel nya tidak aktif
        // Resets the time scale since the previous level left it at 0 when its panel opened.
        Time.timeScale=1;
        kesalahan=0;
        score=0;
        UpdateScore();
       StartCoroutine(waktu());
     
    }
     void simpanJawaban(int jwb)
    {
        
        dbJwb[0]=jwb;
        for (int i = 1; i < jumlah; i++)
        {
            // The int upper bound is exclusive, so the wrong answers run from 22 to 39.
            dbJwb[i] = Random.Range(22, 40);  //mengisi semua jawaban nya secara random
        }

    }
    /// <summary>
    /// A single pass over slots 1 and up; a reroll is checked again against every slot, so no
    /// duplicates remain.
    /// </summary>
    void cekJawabanSama()
    {
        
         for(int i=1;i<jumlah;i++) 
        {
           for(int j=0;j<jumlah;j++)
           {
               if(dbJwb[i]==dbJwb[j])  //cek jawaban nya apakah ada jawaban yang sama
               {
                   if(i==j)
                   {
                       continue;
                   }
                   else
                   {
                   dbJwb[i]=Random.Range(22,40);
                   j = -1; // the new value is checked against every slot again
                   }
                   
               }
           }
        }
    }
  
     void spawntex(int posisitext,int step)
   {
      
     
    
    ft2 = Instantiate(ft);
       ft2.GetComponent<Rigidbody>().drag=speed;
       // Two-digit labels get no shift; one-digit ones shift 0.16 outward and three-digit ones
       // 0.06.
       float original=offset.x;
       //mengatur posisi text di kontain nya benda 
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
    ft2.transform.position = new Vector3(posisi[posisitext].position.x + offset.x, posisi[posisitext].position.y +offset.y, posisi[posisitext].position.z - offset.z);
       // Restores offset.x so the per-label shift does not build up.
       offset.x=original;
    }
     public void acaksoal()
   {

    angka1 = Random.Range(11, 20);
    angka2 = Random.Range(11, 20);
    hasilHitung = angka1 + angka2;
    soal.text = angka1 + " + " + angka2; 
       
   }

   /// <summary>
   /// Only slot 0 is swapped with a random slot, moving the correct answer's position while the
   /// rest stay in order.
   /// </summary>
   public void acakposisi()
   {
        int temp;
       
        for (int i = 0; i < jumlah; i++)
        {
            dbpos[i] = i; //memasukan kedalam array dbpos nilai dari i

        }
       
        for (int i = 0; i < jumlah; i++)
        {
            Debug.Log("sebelum");
            Debug.Log("posisi " + i + " =" + dbpos[i]);
        }
        int rand = Random.Range(0, jumlah); //di acak 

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
        score += newScoreValue;// berguna untuk mengurangi atau mrnambah nilai dari sesui dengan nilai dari object score value
         UpdateScore();
    }

    void UpdateScore()
    {
        scoreText.text = "Score: " + score;
    }

      /// <summary>
      /// The int upper bound is exclusive, so any entry of objek can be spawned.
      /// </summary>
      int randomenemy()
   {
       return Random.Range(0,objek.Length);
   }
    IEnumerator waktu()
    {
        // Sized once; jumlah must not exceed posisi.Length or dbpos indexes past it.
        dbpos=new int[jumlah];
        dbJwb=new int[jumlah];
        while (true) // perulangan yang memuat semua fungsi
        {
            
            acaksoal(); // untuk mngcari soal random
            acakposisi();// untuk mengacak  posisi benda
            simpanJawaban(hasilHitung); //menyimpan jawaban nya yaitu dengan yang paling benar
            // Read before cekJawabanSama, which leaves index 0 alone, so the correct answer
            // survives.
            Trueopsi=dbJwb[0]; //jawaban true ke jawban dbjwb 0
            cekJawabanSama(); //cek jawaban nya sesui dengan cek jawaban sama
            
            //Untuk melakukan spawn objek yang di bentuk secara random , bertujuan supaya object muncul secara random dari pilihan yang di buat sebelum nya
            for (int i = 0; i <jumlah; i++) //melakukan perulangan sesui dengan jumlah index penaruhan
            {
                GameObject enemy = Instantiate(objek[randomenemy()], posisi[dbpos[i]].position,posisi[dbpos[i]].rotation);
                cekobjek++; //memberi nilai ceckobjek 
                enemy.GetComponent<Rigidbody>().drag=speed;
                spawntex(dbpos[i],i);
                // Staggers drops; a speed change applies only to the next round.
                yield return new WaitForSeconds(delayspawn);
            }
             if(speed>1) //mengatur kecepatan di tiap perulangan nya 
            {
                speed--;
            }
            yield return new WaitForSeconds(delay);
            if(speed>1) //untuk mengatur jeda pancingan delay nya trus di kurangi
            {
            // Delay shrinks by 1.5 while speed is above 1; it may reach zero or below.
            delay-=1.5f;

            }
            //mengontrol kesalahan yang di berikan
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
                        Time.timeScale = 0; //berfungsi untuk jikalau tidak lanjut maka text yang muncul gk banyak
                        scoremuncul.enabled = true;
                        scoremuncul.text = "Score : " + score;
                        yield break;
                    }
                    else
                    {
                      panelNextLevel.gameObject.SetActive(false);
                      Time.timeScale=1f;
                    }


                }

        }
    }
   

  
}
