/*
 * Animates 2 x 3 as repeated addition on a number line. After two seconds it shows the expanded
 * sum in teks2, then draws angka2 groups of angka1 one-step lines, labelling each step by its
 * place in its group.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class lineControl2 : MonoBehaviour {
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
		teks1.text = "2 x " +"3 = ?";
		teks2.enabled = false;
		angka1 = 2;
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
		yield return new WaitForSeconds(2);
		teks2.enabled = true;
		teks2.text = "2 x " +"3 = 2 + 2 + 2 = ?";
		awal = 1;

		// For 2 x 3 this makes six steps: awal runs 1 to 6, labels 1, 2, 1, 2, 1, 2 land on pos[0]
		// to pos[5], and temp ends at 7.
		for(int j = 1; j <= angka2; j++)
		{
			for(int i = 1; i <= angka1; i++)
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
		}
		awal = temp;
		Instantiate(linerender);
		akhir = 214;
		yield return new WaitForSeconds(5);

		teks1.text = "2 x " +"3 = 6";
		teks2.text = "2 x " +"3 = 2 + 2 + 2 = 6";
	}

	void Update () 
	{
		
	}
}
