/*
 * Runs waves of a three-digit subtraction quiz, both operands from 100 to 998, where the player
 * meets jumlah numbered enemies per round and one carries the answer. Start resets state and
 * starts waktu, whose loop builds the question, places the answer at a random spawn point, fills
 * and deduplicates the options and spawns each enemy with its label. Speed and delay fall from
 * round to round, and the loop stops with the result panel once kesalahan is above 2.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
public class Level6Adv : MonoBehaviour {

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



	/// <summary>
	/// x is the label's shift from its spawn point, adjusted for digit count in spawntex; z is
	/// subtracted, not added.
	/// </summary>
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
	/// <summary>
	/// Mistake count read at each round's end; above 2 it ends the round loop.
	/// </summary>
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
			// Options fall in 1..898, so they stay positive while the answer itself may be 0.
			dbJwb[i] = Random.Range (1, 899);
		}
		
	}

	/// <summary>
	/// Keeps each option distinct from every other slot, including the answer at index 0: if dbJwb
	/// is 120,45,45, slot 1 matches slot 2 and is redrawn, and the second pass restarts its scan
	/// after each redraw.
	/// </summary>
	void cekJawabanSama(){
		for (int i=1;i<jumlah;i++) {
			for (int j=0;j<jumlah;j++) {
				
				if (dbJwb[i] == dbJwb[j]) {
					if (i == j) {
						continue;
					} else {
						
						dbJwb[i] = Random.Range (1, 899);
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
						
						dbJwb[i] = Random.Range (1, 899);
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
		// Two-digit values skip both branches, so their labels sit exactly at offset.x from the
		// spawn point.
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
		// Equal operands fall to the else branch and give 0, as in 512 - 512; otherwise the larger
		// comes first, so the result runs from 0 to 898.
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
		
		// Picks the spawn slot that will receive the correct answer.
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
		// The last objek prefab can be chosen too, because the max is exclusive.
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
			// Enemies appear one at a time, with delayspawn seconds between them.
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
			if (speed>1) {
				// Shrinks the pause between rounds by 1.5 seconds while speed is still above 1.
				delay = delay -1.5f;
			}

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
					// Runs only if the panel is already active at this check; it hides it, resumes
					// time and lets the loop continue.
					panelNextLevel.gameObject.SetActive (false);
					Time.timeScale = 1f;
				}
			}
		}

	}
	
	
}
