/*
 * Animates 9 - 3 on a number line the same way as the addition version, but steps awal downward
 * and places each numbered label at the new akhir position. It then writes the answer after two
 * closing lines.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class lineControl1 : MonoBehaviour {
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
		teks1.text = "9 - 3 = ?";
		angka1 = 9;
		angka2 = 3;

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

		// With angka1 9 and angka2 3, awal starts at 10 and akhir goes 9, 8, 7. Labels 1 to 3 land
		// on pos[8], pos[7] and pos[6], and temp ends at 7.
		for(int i = 1; i <= langkah; i++)
		{
			akhir = awal - 1;
			temp = akhir;
			Instantiate(linerender);

			yield return new WaitForSeconds(3);
			muncul.text = i.ToString();
			Debug.Log("awallllllllllllll"+awal);
			tandapos = Instantiate(muncul, pos[akhir-1].position,pos[akhir-1].rotation);
			tandapos.transform.parent = paren;

			awal --;
		}
		awal = 213;
		Instantiate(linerender);
		akhir = 216;
		Debug.Log(akhir);
		yield return new WaitForSeconds(5);

		awal = temp;
		Instantiate(linerender);
		akhir = 214;
		yield return new WaitForSeconds(5);

		teks1.text = "9 - 3 = 6";
	}

	void Update () 
	{
		
	}
}
