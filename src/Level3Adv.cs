using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
/// <summary>
/// Runs one endless round loop per level: each round draws a sum, places the right answer at a
/// random spawn point and fills the rest with distinct wrong answers.
/// </summary>
public class Level3Adv : MonoBehaviour {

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
		Time.timeScale = 1f;
		kesalahan = 0;
		score = 0;
		UpdateScore ();

		StartCoroutine (waktu ());

	}

	void simpanJawaban(int jwb){

		dbJwb[0] = jwb;
		for (int i = 1; i < jumlah; i++) {
			// Random.Range with ints excludes the upper bound, so wrong answers run from 200 to
			// 1996, the range of real sums.
			dbJwb[i] = Random.Range (200, 1997);
		}
		
	}

	/// <summary>
	/// Replaces any wrong answer equal to an earlier or later slot; two passes are run because a
	/// redraw can collide again, and the second rechecks each of its redraws.
	/// </summary>
	void cekJawabanSama(){
		for (int i=1;i<jumlah;i++) {
			for (int j=0;j<jumlah;j++) {
				
				if (dbJwb[i] == dbJwb[j]) {
					if (i == j) {
						continue;
					} else {
						
						dbJwb[i] = Random.Range (200, 1997);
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
						
						dbJwb[i] = Random.Range (200, 1997);
						j = -1; // the new value is checked against every slot again
					}
				}
				
			}
		}

	}
	
	void spawntex(int posisitext,int step){
		ft2 = Instantiate (ft);
		ft2.GetComponent<Rigidbody> ().drag = speed;
		// The offset is saved and restored below so the per-length nudge never accumulates across
		// spawns.
		float original = offset.x;
		// One-digit labels move 0.16 further from the spawn point's centre and three-digit labels
		// 0.1 closer, on whichever side offset.x already sits.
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
		angka2 = Random.Range (100, 999);
		hasilHitung=angka1+angka2;
		soal.text = angka1+" + "+angka2;
	}
	public void acakposisi(){
		for (int i = 0; i < jumlah; i++) {
			dbpos[i] = i;
		}
		for (int i = 0; i < jumlah; i++) {
			Debug.Log ("sebelum");
			Debug.Log("posisi "+i+" ="+dbpos[i]);
		}
		
		// Only slot 0 is swapped with one random slot, so the right answer lands anywhere while
		// the other spawn points keep their order.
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
		// The int overload excludes the max, so any prefab in objek can be picked; with one
		// prefab this returns 0.
		return Random.Range (0, objek.Length);
	}

	IEnumerator waktu(){
		dbpos= new int[jumlah];
		dbJwb = new int[jumlah];
		while (true) {	

			
			acaksoal ();
			acakposisi ();
			simpanJawaban (hasilHitung);
			// Slot 0 holds the correct answer before the duplicate pass runs; that pass only
			// rewrites slots 1 and up, so this value stays the answer.
			Trueopsi=dbJwb[0];
			cekJawabanSama ();
			for (int i = 0; i < jumlah; i++) {	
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
			// Delay shrinks by 1.5 per round only while speed is above 1, so it can go negative if
			// it starts below about 18.
			if (speed>1) {
				delay = delay -1.5f;
			}

			// Three or more mistakes freeze time, show the result panel and end the round loop.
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
