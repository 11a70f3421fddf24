/*
 * At startup, clones a Text template, sets it to "21", parents it under a given transform and
 * places it at a target object's position.
 */
using UnityEngine;
using UnityEngine.UI;

public class spwantext : MonoBehaviour
{

	public Text ft;
	public GameObject objek;
	public Transform paren;
	public Vector2 offset;
	// Use this for initialization
	void Start()
	{
		ft = Instantiate(ft);

		ft.text = "21";

		ft.transform.parent = paren;
		Vector2 screenpos = Camera.main.transform.InverseTransformPoint(objek.transform.position);

		// The z value is one unit less than the object's, so the text is offset from it along the
		// depth axis.
		ft.transform.position = new Vector3(objek.transform.position.x, objek.transform.position.y, objek.transform.position.z - 1);


	}

	// Update is called once per frame
	void Update()
	{

	}
}
