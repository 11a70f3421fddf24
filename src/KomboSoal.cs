/*
 * Runs an endless quiz loop. Each wave rolls a small sum or difference, builds distinct candidate
 * numbers with the true answer in slot 0, shuffles the spawn slots and places a random enemy and a
 * number label on each slot. Start resets the counters and launches waktu, which calls the other
 * methods in a fixed order. score, kesalahan and Trueopsi are public so hit handlers can add
 * points, count mistakes and check answers.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class KomboSoal : MonoBehaviour {
	//Variabel text
	public Text ft;
	public Text soal;
	public Text scoreText;
	public Text ft2;
	//Position Variabel
	public Transform paren;
	public Transform panelNextLevel;
	public Vector3 offset;
	//Enemy variable
	public GameObject[] objek;
	public Transform[] posisi;
	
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
	
	// Use this for initialization
	void Start () {
		kesalahan = 0;
		score = 0;
		UpdateScore ();
		StartCoroutine (waktu ());
	}
	
	/// <summary>
	/// Slot 0 is the true answer. The other slots get 1 to 17, because the int Random.Range
	/// excludes its upper bound, and they may repeat until cekJawabanSama runs.
	/// </summary>
	void simpanJawaban(int jwb){
		dbJwb [0] = jwb;
		for (int i = 1; i < jumlah; i++) {
			dbJwb [i] = Random.Range (1, 18);
		}
	}
	//fungsi random value dan kondisi terhadap true value
	void cekJawabanSama(){
		// Starting at 1 keeps the answer fixed. Each clash is re-rolled and rescanned, so the loop
		// ends only if jumlah distinct values fit in 1 to 17 plus the answer.
		for (int i = 1; i < jumlah; i++) {
			for (int j = 0; j < jumlah; j++) {
				if (dbJwb [i] == dbJwb [j])
				{
					if (i == j) {
						continue;
					}
					dbJwb [i] = Random.Range (1, 18);
					j = -1; // the new value is checked against every slot again
				}
			}
		}
	}
	
	void spawntex(int posisitext,int step)
	{
		ft2 = Instantiate (ft);
		// One-digit labels move 0.16 further from zero and three-digit labels move 0.06, keeping
		// the sign: an offset.x of -0.2 gives -0.36 for "7". The saved value is restored at the
		// end.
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
	
	
	public void acaksoal(){
		// Operands are 1 to 8 and tandaoperasi is 1 to 5. Values 1-3 add and 4-5 subtract with the
		// larger operand first, so 3 and 7 give 7 - 3 = 4.
		angka1 = Random.Range (1, 9);
		angka2 = Random.Range (1, 9);
		tandaoperasi = Random.Range (1, 6);
		
		if (tandaoperasi == 1 || tandaoperasi == 2 || tandaoperasi == 3)
		{
			hasilHitung = angka1 + angka2;
			soal.text = "soal :"+angka1 + " + " + angka2;
		}
		
		if (tandaoperasi == 4 || tandaoperasi == 5 || tandaoperasi == 6) {
			if (angka1 > angka2) {
				hasilHitung = angka1 - angka2;
				soal.text = "soal :"+angka1 + " - " + angka2;
			} else {
				hasilHitung = angka2 - angka1;
				soal.text = "soal :"+angka2 + " - " + angka1;
			}
		}
	}
	
	public void acakposisi(){
		// Uses the same re-roll scheme over 0 to jumlah-1, which leaves dbpos a permutation of the
		// spawn slots.
		for (int i = 0; i < jumlah; i++) {
			dbpos[i] = Random.Range (0, jumlah);
		}
		
		for (int i = 1; i < jumlah; i++) {
			for (int j = 0; j < jumlah; j++) {
				if (dbpos [i] == dbpos [j])
				{
					if (i == j) {
						continue;
					}
					dbpos[i] = Random.Range (0, jumlah);
					j = -1; // the new position is checked against every slot again
				}
			}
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
	
	IEnumerator waktu() 
	{
		dbpos = new int[jumlah];
		dbJwb = new int[jumlah];
		
		while(true) {
			acaksoal ();
			acakposisi ();
			// simpanJawaban needs hasilHitung from acaksoal, so this order must hold.
			simpanJawaban (hasilHitung);
			Trueopsi = dbJwb [0];
			cekJawabanSama ();

			for (int i = 0; i < jumlah; i++) {
				// Enemies spawn at the shuffled posisi[dbpos[i]], so the correct answer lands at a
				// random position.
				Instantiate (objek [randomenemy ()], posisi [dbpos [i]].position, posisi [dbpos [i]].rotation);
				spawntex (dbpos [i], i);
				yield return new WaitForSeconds (delayspawn);
			}
			
			yield return new WaitForSeconds(delay);
			
			// Three or more mistakes end the wave loop.
			if (kesalahan >= 3)
			{
				Debug.Log ("GAME OVER");
				break;
			}
			
			
			// WaitForSeconds runs on scaled time, so once timeScale is 0 the next wait in this
			// loop does not finish.
			if(score > 19)
			{
				if (!panelNextLevel.gameObject.activeInHierarchy) {
					panelNextLevel.gameObject.SetActive (true);
					Time.timeScale = 0;
				} else {
					panelNextLevel.gameObject.SetActive (false);
					Time.timeScale = 1;
				}
			}
		}
	}
}
