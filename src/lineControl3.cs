/*
 * Animates 10 / 2 on a number line by stepping awal down from angka1 + 1 in groups of angka2
 * steps. It places one label per group, numbered by the group count, then writes the answer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class lineControl3 : MonoBehaviour {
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
	public int tanda;

	public Text teks1;
	public Text teks2;


	
	void Start () 
	{	
		teks1.text = "10 / 2 = ?";
		angka1 = 10;
		angka2 = 2;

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
		awal = angka1 + 1;

		// Integer division sets the group count: 10 / 2 gives 5, and any remainder is dropped.
		for(int j = 1; j <= angka1 / angka2; j++)
		{
			for(int i = 1; i <= angka2; i++)
			{
				akhir = awal - 1;
				temp = akhir;
				tanda = awal - 1;
				Instantiate(linerender);

				yield return new WaitForSeconds(3);

				awal --;
			}
			muncul.text = j.ToString();
				Debug.Log("awallllllllllllll"+awal);
				// tanda holds the last step's end, so group 1 labels pos[8] and group 5 labels
				// pos[0].
				tandapos = Instantiate(muncul, pos[tanda-1].position,pos[tanda-1].rotation);
				tandapos.transform.parent = paren;
		}

		teks1.text = "10 / 2 = 5";
	}

	void Update () 
	{
		
	}
}
