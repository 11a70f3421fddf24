/*
 * Runs an endless subtraction quiz in rounds. A coroutine picks two numbers and builds a set of
 * distinct answer values with the correct one first. It moves that correct one to a random spawn
 * point, then spawns an enemy and a number label at each point. Each round lowers drag and the
 * pause between rounds, so play speeds up, and the mistake counter is read at round end to freeze
 * play and show the score panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Level6mod : MonoBehaviour {
	public int cekobjek;
	public GameObject enemy;
	public Button butover, butasil;
	public RawImage gameover, berhasil;
	public Text ft, soal, scoreText, ft2, scoremuncul;
	public Transform paren;
	public Transform panelNextLevel;
	public Vector3 offset;
	public GameObject[] objek;
	public Transform[] posisi;
	public float delay, delayspawn;
	public int jumlah;
	
	public float speed = 13;

	public int score;
	public int angka1,angka2;
	public int hasilHitung;
	public int Trueopsi;
	public int penandajwb;
	public int kesalahan;
	public int tandaoperasi;

	public int[] dbpos;
	public int[] dbJwb;

	// Use this for initialization
	void Start () 
	{
		panelNextLevel.gameObject.SetActive (false);
		Time.timeScale = 1;
		kesalahan = 0;
		score = 0;
		UpdateScore();
		StartCoroutine (waktu ());
		
	}
	/// <summary>
	/// Slot 0 gets the correct result and the other slots get values 0 to 98, since Random.Range's
	/// int upper bound is exclusive; this matches the largest difference, 199 - 101.
	/// </summary>
	void simpanJawaban(int jwb)
	{
		dbJwb [0] = jwb;
		for (int i = 1; i < jumlah; i++)
		{
			dbJwb [i] = Random.Range (0, 99);
		}
	}
	void cekJawabanSama()
	{
		// Starts at 1 so the correct answer in slot 0 is never rerolled, while each distractor is
		// redrawn until it differs from every other slot.
		for (int i = 1; i < jumlah; i++)
		{
			for (int j = 0; j < jumlah; j++)
			{
				if (dbJwb [i] == dbJwb [j]) 
				{
					if (i != j) 
					{
						dbJwb [i] = Random.Range (0,99);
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
		// The nudges below push the label further from the spawn point and keep the sign of
		// offset.x: with 0.2, a one-digit value gives 0.36 and two digits leave it unchanged.
		float original = offset.x;
		if(dbJwb[step].ToString().Length == 1)
		{
			if(offset.x < 0)
			{
				offset.x = offset.x * -1;
				offset.x = offset.x + 0.16f;
				offset.x = offset.x * -1;
			}
			else
			{
				offset.x = offset.x +0.16f;
			}
			
		}
		if(dbJwb[step].ToString().Length == 3)
		{
			if(offset.x<0)
			{
				offset.x = offset.x * -1;
				offset.x = offset.x + 0.06f;
				offset.x = offset.x * -1;
			}
			else
			{
				offset.x = offset.x +0.06f;
			}
		}

		ft2.text = dbJwb[step].ToString();
		ft2.transform.parent = paren;
		ft2.transform.position = new Vector3 (posisi[posisitext].position.x + offset.x, posisi[posisitext].position.y + offset.y, posisi[posisitext].position.z - offset.z);
		offset.x = original;
	}
	public void acaksoal()
	{
		// Both operands are 101 to 199, and the larger is put first, so the result is 0 to 98.
		angka1 = Random.Range (101,200);
		angka2 = Random.Range (101,200);
		if(angka1> angka2){
			hasilHitung = angka1 - angka2;
			soal.text = angka1 + " - " + angka2;
		} else {
			hasilHitung = angka2 -angka1;
			soal.text = angka2 + " - " + angka1;
		}
		
	}
	public void acakposisi()
	{
		for (int i = 0; i < jumlah; i++) 
		{
			dbpos [i] = i;
		}
		for (int i = 0; i < jumlah; i++) 
		{
			Debug.Log ("sebelum");
			Debug.Log ("posisi " + i + " =" + dbpos [i]);
		}
		int temp;
		// Only slot 0 is swapped, so the correct answer, spawned at step 0, lands on a random
		// point: with jumlah 3 and acak 1, dbpos becomes [1,0,2].
		int acak=Random.Range (0, jumlah);
		temp = dbpos [0];
		dbpos [0] = dbpos [acak];
		dbpos [acak] = temp;
		for (int i = 0; i < jumlah; i++) 
		{
			Debug.Log ("sesudah");
			Debug.Log ("posisi "+i +" ="+ dbpos [i]);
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
	int randomenemy ()
	{

		return	Random.Range(0, objek.Length);

	}
	IEnumerator waktu()
	{

		dbpos = new int[jumlah];
		dbJwb = new int[jumlah];
		while (true) 
		{
			acaksoal ();
			acakposisi ();
			simpanJawaban (hasilHitung);
			Trueopsi = dbJwb [0];
			cekJawabanSama ();
			for(int step=0;step<jumlah;step++)
			{
				enemy = Instantiate (objek[randomenemy()], posisi [dbpos [step]].position, posisi[dbpos[step]].rotation);
				cekobjek++;
				enemy.GetComponent<Rigidbody>().drag=speed;
				spawntex (dbpos [step],step);
				yield return new WaitForSeconds (delayspawn);
			}
			// With speed starting at 13, it reaches 1 after 12 rounds; the delay check runs after
			// that decrement, so delay drops 11 times, 16.5 seconds in all.
			if (speed > 1) 
			{
				speed = speed - 1;
			}
			yield return new WaitForSeconds (delay);
			if (speed > 1) 
			{
				delay = delay - 1.5f;
			}
		

			// Three mistakes end play: timeScale 0 freezes the level and the round loop ends.
			if(kesalahan>2)
			{
				if(!panelNextLevel.gameObject.activeInHierarchy)
				{
					gameover.enabled=false;
					butover.gameObject.SetActive (false);
					berhasil.enabled=true;
					butasil.gameObject.SetActive (true);
					panelNextLevel.gameObject.SetActive (true);
					Time.timeScale = 0;
					scoremuncul.enabled=true;
					scoremuncul.text = "Score : " + score;
					yield break;

				}
				else
				{
					panelNextLevel.gameObject.SetActive (false);
					Time.timeScale = 1;
				}
				
			}

		}
	}
}
