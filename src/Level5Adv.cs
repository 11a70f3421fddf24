/*
 * Plays a subtraction quiz of a three-digit number minus a two-digit one, spawning a wave of
 * numbered enemies each round with the answer hidden among them. Start resets score and mistakes
 * and launches waktu, the loop that calls acaksoal, acakposisi, simpanJawaban, cekJawabanSama and
 * spawntex in that order each round. Later rounds spawn enemies with less drag and wait less
 * before the next wave. The loop ends, with the result panel shown and time frozen, once kesalahan
 * passes 2.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
public class Level5Adv : MonoBehaviour {

	/// <summary>
	/// Counts every enemy spawned by waktu; nothing in this class resets it.
	/// </summary>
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
	/// <summary>
	/// Holds the correct answer of the current round, copied from dbJwb[0] after simpanJawaban.
	/// </summary>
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
			// Distractors fall in 89..998; the correct answer sits alone in index 0.
			dbJwb[i] = Random.Range (89, 999);
		}
		
	}

	/// <summary>
	/// Two passes redraw wrong answers equal to any other slot; the second pass rechecks its
	/// redraws, so no clash remains.
	/// </summary>
	void cekJawabanSama(){
		for (int i=1;i<jumlah;i++) {
			for (int j=0;j<jumlah;j++) {
				
				if (dbJwb[i] == dbJwb[j]) {
					if (i == j) {
						continue;
					} else {
						
						dbJwb[i] = Random.Range (89, 999);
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
						
						dbJwb[i] = Random.Range (89, 999);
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
		// ToString length is the digit count, so a one-digit value such as 7 widens the x offset
		// by 0.16 and 123 narrows it by 0.1.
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
		// Put back so each label starts from the same offset.
		offset.x = original;
		
	}
	public void acaksoal(){
		angka1 = Random.Range (100, 999);
		// angka2 runs from 11 to 98; the larger operand is written first, so hasilHitung is never
		// negative.
		angka2 = Random.Range (11, 99);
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
		
		// Random.Range with ints excludes jumlah, so randomvalue is a valid slot; it may be 0,
		// which leaves the answer at posisi[0].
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
		// Exclusive max means the final objek entry can spawn too.
		return Random.Range (0, objek.Length);
	}

	IEnumerator waktu(){
		dbpos= new int[jumlah];
		dbJwb = new int[jumlah];
		while (true) {	

			
			acaksoal ();
			acakposisi ();
			simpanJawaban (hasilHitung);
			Trueopsi=dbJwb[0];
			cekJawabanSama ();
			for (int i = 0; i < jumlah; i++) {	
				enemy = Instantiate (objek [randomenemy ()], posisi [dbpos [i]].position, posisi [dbpos [i]].rotation);
				cekobjek = cekobjek + 1;
				// Drag comes from the current speed, so enemies in later rounds, with lower speed,
				// meet less resistance.
				enemy.GetComponent<Rigidbody> ().drag = speed;
				spawntex (dbpos [i], i);//fungsi posisikan text
	
				yield return new WaitForSeconds (delayspawn);

			}
			//speed change
			if (speed>1) {
				// With the default of 13, speed falls by 1 per round and stops at 1 after 12
				// rounds.
				speed--;
			}

			yield return new WaitForSeconds (delay);
			if (speed>1) {
				delay = delay -1.5f;
			}

			if (kesalahan > 2) {
				if (!panelNextLevel.gameObject.activeInHierarchy) {
					gameover.enabled = false;
					butover.gameObject.SetActive(false);
					berhasil.enabled = true;
					butasil.gameObject.SetActive(true);
					panelNextLevel.gameObject.SetActive (true);
					// A time scale of 0 pauses physics and scaled waits such as WaitForSeconds
					// while the panel shows.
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
