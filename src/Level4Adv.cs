/*
 * Runs an endless subtraction quiz: each round shows a question and spawns jumlah enemies carrying
 * numbers, one of them the answer. The waktu coroutine, started by Start, drives every round
 * through acaksoal, acakposisi, simpanJawaban, cekJawabanSama and spawntex, which share
 * hasilHitung, dbpos and dbJwb. Enemy drag and the pause between rounds shrink as rounds pass.
 * When kesalahan exceeds 2 at a round's end, the result panel shows and time stops.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
public class Level4Adv : MonoBehaviour {

	public int cekobjek;
	public GameObject enemy;
	public Button butover;
	public Button butasil;
	public RawImage gameover;
	public RawImage berhasil;
	public float speed = 13f;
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
	/// Enemies per round; it sizes dbpos and dbJwb, and must not exceed posisi.Length, since dbpos
	/// values index posisi.
	/// </summary>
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
	// Use this for initialization
	void Start () {
		panelNextLevel.gameObject.SetActive (false);
		// Needed because the end-of-game branch in waktu leaves the time scale at 0.
		Time.timeScale = 1f;
		kesalahan = 0;
		score = 0;
		UpdateScore ();

		StartCoroutine (waktu ());

	}

	void simpanJawaban(int jwb){

		dbJwb[0] = jwb;
		for (int i = 1; i < jumlah; i++) {
			// Wrong answers run from 91 to 989 and may repeat each other or the answer until
			// cekJawabanSama runs.
			dbJwb[i] = Random.Range (91, 990);
		}
		
	}

	/// <summary>
	/// Redraws wrong answers that repeat another slot; the second pass catches collisions made by
	/// the first and rechecks its own redraws.
	/// </summary>
	void cekJawabanSama(){
		for (int i=1;i<jumlah;i++) {
			for (int j=0;j<jumlah;j++) {
				
				if (dbJwb[i] == dbJwb[j]) {
					if (i == j) {
						continue;
					} else {
						
						dbJwb[i] = Random.Range (91, 990);
					}
				}
				
			}
		}
		for (int i=1;i<jumlah;i++) {
			for (int j=0;j<jumlah;j++) {
				
				if (dbJwb[i] == dbJwb[j]) {
					if (i == j) {
						continue;
					} else {
						
						dbJwb[i] = Random.Range (91, 990);
						j = -1; // the new value is checked against every slot again
					}
				}
				
			}
		}

	}
	
	void spawntex(int posisitext,int step){
		ft2 = Instantiate (ft);
		ft2.GetComponent<Rigidbody> ().drag = speed;
		float original = offset.x;
		// One-digit numbers move the label 0.16 further from zero and three-digit ones 0.1 toward
		// zero, sign kept; with offset.x at -0.5 that gives -0.66 or -0.4, and two digits keep
		// -0.5.
		if (dbJwb[step].ToString().Length==1) {
			if (offset.x < 0) {
				offset.x = offset.x * -1;
				offset.x += 0.16f;
				offset.x = offset.x * -1;
			} else {
				offset.x += 0.16f;
			}
		}
		if (dbJwb[step].ToString().Length==3) {
			if (offset.x < 0) {
				offset.x = offset.x * -1;
				offset.x += -0.1f;
				offset.x = offset.x * -1;
			} else {
				offset.x += -0.1f;
			}
			
		}
		
		
		ft2.text = dbJwb[step].ToString ();
		ft2.transform.parent = paren;
		ft2.transform.position = new Vector3 (posisi [posisitext].position.x + offset.x, posisi [posisitext].position.y + offset.y, posisi [posisitext].position.z - offset.z);
		offset.x = original;
		
	}
	public void acaksoal(){
		angka1 = Random.Range (100, 999);
		angka2 = Random.Range (1, 9);
		if(angka1>angka2){
			hasilHitung=angka1-angka2;
			soal.text=angka1+" - "+angka2;
		}else {

			hasilHitung=angka2-angka1;
			soal.text=angka2+" - "+angka1;
		}
	}
	public void acakposisi(){
		for (int i = 0; i < jumlah; i++) {
			dbpos[i] = i;
		}
		for (int i = 0; i < jumlah; i++) {
			Debug.Log ("sebelum");
			Debug.Log("posisi "+i+" ="+dbpos[i]);
		}
		
		// Only slot 0 is swapped, so the correct answer lands at a random spawn point and the
		// others keep their order; with jumlah 4 and randomvalue 2, dbpos becomes 2,1,0,3.
		int randomvalue = Random.Range (0, jumlah);
		int temp=dbpos[0];
		dbpos[0]=dbpos[randomvalue];
		dbpos[randomvalue]=temp;
		
		for (int i = 0; i < jumlah; i++) {
			Debug.Log ("sesudah");
			Debug.Log("posisi "+i+" ="+dbpos[i]);
		}
		
	}
	public void AddScore(int newScoreValue){
		score += newScoreValue;
		UpdateScore ();
	}
	void UpdateScore(){
		scoreText.text = "Score: " + score;
	}
	int randomenemy(){
		// The max is exclusive, so any prefab in objek can be spawned.
		return Random.Range (0, objek.Length);
	}

	IEnumerator waktu(){
		dbpos= new int[jumlah];
		dbJwb = new int[jumlah];
		while (true) {	

			
			acaksoal ();
			acakposisi ();
			simpanJawaban (hasilHitung);
			// Taken before cekJawabanSama, which leaves index 0 untouched.
			Trueopsi=dbJwb[0];
			cekJawabanSama ();
			for (int i = 0; i < jumlah; i++) {	
				// Enemy i and its label both use posisi[dbpos[i]], so each number stays with its
				// enemy.
				enemy = Instantiate (objek [randomenemy ()], posisi [dbpos [i]].position, posisi [dbpos [i]].rotation);
				cekobjek = cekobjek + 1;
				enemy.GetComponent<Rigidbody> ().drag = speed;
				spawntex (dbpos [i], i);//fungsi posisikan text
	
				yield return new WaitForSeconds (delayspawn);

			}
			//speed change
			if (speed>1) {
				speed--;
			}

			yield return new WaitForSeconds (delay);
			if (speed>1) {
				// Checked after the decrement, so from a speed of 13 the delay drops in 11 rounds,
				// 16.5 seconds in all, then stays.
				delay = delay -1.5f;
			}

			// After three mistakes the result panel shows, time stops and this coroutine ends.
			if (kesalahan > 2) {
				if (!panelNextLevel.gameObject.activeInHierarchy) {
					gameover.enabled = false;
					butover.gameObject.SetActive(false);
					berhasil.enabled = true;
					butasil.gameObject.SetActive(true);
					panelNextLevel.gameObject.SetActive (true);
					Time.timeScale = 0f;
					scoremuncul.enabled = true;
					scoremuncul.text = "Score : "+score;
					yield break;
				
				} else {
					panelNextLevel.gameObject.SetActive (false);
					Time.timeScale = 1f;
				}
			}
		}

	}
	
	
}
