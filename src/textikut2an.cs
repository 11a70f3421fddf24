/*
 * Every delay seconds, spawns a random prefab at the next spawn point, with a cloned text showing
 * a random digit placed by that point's camera-space position. Points are visited in order from a
 * random start and wrap at the end.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class textikut2an : MonoBehaviour
{
	public Text ft;
	public Vector2 offset;
	private RectTransform rectTransform;
	public GameObject[] objek;
	public Transform[] posisi;
	public float delay;
	public int jumlah;
	public int[] simpan;
	public GameObject worldobject;
	public Transform paren;
	// Use this for initialization
	void Start()
	{
		StartCoroutine(waktu());

	}

	IEnumerator waktu()
	{

		// Holds jumlah + 1 entries because the index is advanced after each spawn, reaching jumlah
		// after the last one.
		simpan = new int[jumlah + 1];
		int step = 0;
		int pointposisi = Random.Range(0, posisi.Length);
		simpan[step] = pointposisi;
		while (jumlah > 0)
		{
			pointposisi = simpan[step];
			int random = Random.Range(0, objek.Length);
			worldobject = Instantiate(objek[random], posisi[pointposisi].position, posisi[pointposisi].rotation);

			ft = Instantiate(ft);
			// Integer Random.Range excludes the upper bound, so the digits run from 1 to 8.
			ft.text = Random.Range(1, 9).ToString();

			ft.transform.parent = paren;
			Vector2 screenpos = Camera.main.transform.InverseTransformPoint(posisi[pointposisi].position);
			Debug.Log("x= " + screenpos.x + "y= " + screenpos.y);
			ft.GetComponent<RectTransform>().anchoredPosition = new Vector2(screenpos.x + offset.x, screenpos.y + offset.y);
			step++;
			// At the last point, subtracting the count gives -1, which becomes 0 below. With three
			// points starting at 1, the order is 1, 2, 0, 1.
			if (pointposisi >= posisi.Length - 1)
			{
				pointposisi -= posisi.Length;
				simpan[step] = pointposisi;
			}
			simpan[step] = pointposisi + 1;

			yield return new WaitForSeconds(delay);
			jumlah--;
		}
	}
}
