/*
 * Decides the outcome when a number label hits something, using the Level7 component on the object
 * tagged GameController. Start copies that controller's ft2 text into penanda once. Each trigger
 * not tagged Boundary parses penanda and compares it with Trueopsi, adding scoreValue on a match
 * and one to kesalahan otherwise.
 */
using UnityEngine;

public class SentuhanTextlevel7 : MonoBehaviour {
	
	public string penanda;
	public GameObject explosion;
	public int scoreValue;
	
	Level7 gameController;
	
	void Start ()
	{
		GameObject gameControllerObject = GameObject.FindGameObjectWithTag ("GameController");
		if (gameControllerObject != null) 
		{
			gameController = gameControllerObject.GetComponent <Level7> ();
		}
		
		if (gameController == null) 
		{
			Debug.Log ("Cannot find 'GameController' script");
		}
		penanda = gameController.ft2.text;
	}
	
	void OnTriggerEnter(Collider other) 
	{
		if (other.tag == "Boundary")
		{
			return;
		}
		// int.Parse throws if penanda is not a plain integer.
		int nilai = int.Parse (penanda);
		Debug.Log ("penanda =" + nilai);
		if (nilai == gameController.Trueopsi) 
		{
			gameController.AddScore (scoreValue);
			Instantiate (explosion, transform.position, transform.rotation);
			Destroy (other.gameObject);
			Destroy (gameObject);
		}
		else{
			Instantiate (explosion, transform.position, transform.rotation);
			gameController.kesalahan ++;
			Destroy (other.gameObject);
			Destroy (gameObject);
		}
	}
}
