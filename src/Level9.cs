/*
 * Runs the level's quiz waves. Each wave sets a subtraction of two numbers from 31 to 39, puts the
 * true answer at one random spawn slot among distinct distractors, and spawns an enemy and a
 * number label per slot, each with Rigidbody drag taken from speed. After each wave speed and
 * delay shrink. Once there are more than two mistakes, the end panel opens, time pauses and the
 * loop stops.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class Level9 : MonoBehaviour {
	//Variabel Penting
	public int cekobjek;
	public Button butover;
	public Button butasil;
	public RawImage gameover;
	public RawImage berhasil;
	//Variabel text
	public Text ft;
	public Text soal;
	public Text scoreText;
	public Text ft2;
	public Text scoremuncul;
	//Position Variabel
	public Transform paren;
	public Transform panelNextLevel;
	public Vector3 offset;
	//Enemy variable
	public GameObject[] objek;
	public Transform[] posisi;
	//SpeedThrows
	public float speed = 13f;
	//Delay Variabel
	public float delay;
	public float delayspawn;
	public int jumlah;
	//ScoreVariabel
	public int score;
	public int angka1;
	public int angka2;
	public int hasilHitung;
	public int Trueopsi;
	public int penandajwb;
	public int kesalahan;
	public int tandaoperasi;
	//database-database
	public int[] dbpos;
	public int[] dbJwb;
	
	void Start () {
		// Time.timeScale is global across scenes, so it is reset to 1 before the waves start.
		panelNextLevel.gameObject.SetActive (false);
		Time.timeScale = 1;
		kesalahan = 0;
		score = 0;
		UpdateScore ();
		StartCoroutine (waktu ());
	}
	
	//Fungsi Text
	void simpanJawaban(int jwb){
		// Distractors are 1 to 9 and answers are 0 to 8, so with jumlah of 9 or less
		// cekJawabanSama can always find distinct values.
		dbJwb [0] = jwb;
		for (int i = 1; i < jumlah; i++) {
			dbJwb [i] = Random.Range (1, 10);
		}
	}

	void cekJawabanSama(){
		for (int i = 1; i < jumlah; i++) {
			for (int j = 0; j < jumlah; j++) {
				if (dbJwb [i] == dbJwb [j])
				{
					if (i == j) {
						continue;
					}
					dbJwb [i] = Random.Range (1, 10);
					j = -1; // the new value is checked against every slot again
				}
			}
		}
	}
	
	void spawntex(int posisitext,int step)
	{
		ft2 = Instantiate (ft);
		// Drag equals the current speed, which falls every wave, so labels in later waves are
		// damped less.
		ft2.GetComponent<Rigidbody> ().drag = speed;
		float original = offset.x;
		if (dbJwb[step].ToString().Length == 1) 
		{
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
		ft2.transform.position = new Vector3(posisi[posisitext].position.x+offset.x,posisi[posisitext].position.y+offset.y,posisi[posisitext].position.z- offset.z);
		offset.x = original;
	}
	
	//fungsi ACAK SOAL
	public void acaksoal(){
		// The larger operand goes first, so 34 and 38 give 38 - 34 = 4, and answers stay in 0 to
		// 8.
		angka1 = Random.Range (31, 40);
		angka2 = Random.Range (31, 40);
		tandaoperasi = Random.Range (1, 6);
		if (angka1 > angka2) {
			hasilHitung = angka1 - angka2;
			soal.text = angka1 + " - " + angka2;
		} else {
			hasilHitung = angka2 - angka1;
			soal.text = angka2 + " - " + angka1;
		}
	}

	//Fungsi ACAK POSITION
	public void acakposisi(){
		
		for (int i = 0; i < jumlah; i++) {
			dbpos[i] = i;
		}
		
		for (int i = 0; i < jumlah; i++) {
			Debug.Log ("sebelum");
			Debug.Log ("posisi " + i + " =" + dbpos [i]);
		}
		
		// Only slot 0, the true answer, is swapped with a random slot. With jumlah 4 and nextpos
		// 2, [0,1,2,3] becomes [2,1,0,3], so the answer spawns at posisi[2].
		int nextpos;
		nextpos = Random.Range (0, jumlah);
		
		int temp;
		temp = dbpos [0];
		dbpos [0] = dbpos [nextpos];
		dbpos [nextpos] = temp;
		
		for (int i = 0; i < jumlah; i++) {
			Debug.Log ("sesudah");
			Debug.Log ("posisi " + i + " =" + dbpos [i]);
		}
	}
	
	public void AddScore (int newScoreValue)
	{
		score += newScoreValue;
		UpdateScore();
	}
	
	void UpdateScore ()
	{
		scoreText.text = "Score: " + score;
	}	
	
	
	int randomenemy()
	{
		return Random.Range(0,objek.Length);
	}
	
	//Fungsi Yang Bertanggung Jawab Terhadap Delay
	IEnumerator waktu() 
	{
		dbpos = new int[jumlah];
		dbJwb = new int[jumlah];
		
		while(true) {
			acaksoal ();
			acakposisi ();
			simpanJawaban (hasilHitung);
			Trueopsi = dbJwb [0];
			cekJawabanSama ();

			for (int i = 0; i < jumlah; i++) {
				GameObject enemy = Instantiate (objek [randomenemy ()], posisi [dbpos [i]].position, posisi [dbpos [i]].rotation);
				cekobjek ++;
				enemy.GetComponent<Rigidbody> ().drag = speed;
				spawntex (dbpos [i], i);
				yield return new WaitForSeconds (delayspawn);
			}
			
			// speed falls by 1 per wave down to 1, and delay drops by 1.5 only while speed is
			// still above 1. Starting from the default 13, delay shrinks on 11 waves.
			if (speed > 1) {
				speed -= 1;
			}
			
			yield return new WaitForSeconds(delay);
			
			if (speed > 1) {
				delay -= 1.5f;
			}
			
			if (kesalahan > 2)
			{
				// The berhasil image and button are shown and the gameover ones hidden. yield
				// break then ends the coroutine while time stays stopped.
				if (!panelNextLevel.gameObject.activeInHierarchy) {
					gameover.enabled = false;
					butover.gameObject.SetActive (false);
					berhasil.enabled = true;
					butasil.gameObject.SetActive (true);
					panelNextLevel.gameObject.SetActive (true);
					Time.timeScale = 0;
					scoremuncul.enabled = true;
					scoremuncul.text = "Score : "+score;
					yield break;
				} else {
					panelNextLevel.gameObject.SetActive (false);
					Time.timeScale = 1;
				}
			}
		}
	}
}
