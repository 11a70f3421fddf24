/*
 * Animates the sum 3 + 4 on a number line. It draws a first line, waits five seconds, then steps
 * awal up once for each unit of the second operand, placing a numbered Text copy at each step. Two
 * closing lines follow before the answer is written.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class lineControl : MonoBehaviour {
	public Transform paren;
	public RectTransform[] pos;

	public GameObject linerender;
	public Text muncul;
	public Text tandapos;

	public int akhir;
	public int awal;
	public int langkah;

	public int angka1;
	public int angka2;
	public int temp;

	public Text teks1;
	public Text teks2;

	
	
	void Start () 
	{	
		teks1.text = "3 + 4 = ?";
		angka1 = 3;
		angka2 = 4;

		StartCoroutine(delay());

	}

	public void ulang()
	{

	}

	public void hitung()
	{
		angka1 = 3;
		angka2 = 4;

		awal = angka1 + 1;
		langkah = angka2;

		StartCoroutine(delay());
	}
	
	
	IEnumerator delay()
	{
		awal = 212;
		Instantiate(linerender);
		akhir = angka1 + 1;
		yield return new WaitForSeconds(5);

		awal = angka1 + 1;
		langkah = angka2;

		// With angka1 3 and angka2 4, awal runs 4 to 7 and akhir runs 5 to 8. Labels 1 to 4 land
		// on pos[3] to pos[6], and temp ends at 8 for the closing line.
		for(int i = 1; i <= langkah; i++)
		{
			akhir = awal + 1;
			temp = akhir;
			Instantiate(linerender);

			yield return new WaitForSeconds(3);
			muncul.text = i.ToString();
			Debug.Log("awallllllllllllll"+awal);
			tandapos = Instantiate(muncul, pos[awal-1].position,pos[awal-1].rotation);
			tandapos.transform.parent = paren;

			awal ++;
		}
		awal = 213;
		Instantiate(linerender);
		akhir = 215;
		Debug.Log(akhir);
		yield return new WaitForSeconds(5);

		awal = temp;
		Instantiate(linerender);
		akhir = 214;
		yield return new WaitForSeconds(5);

		teks1.text = "3 + 4 = 7";
	}

	void Update () 
	{
		
	}
}
