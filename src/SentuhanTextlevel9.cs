/*
 * Decides the outcome when a number label hits something, using the Level9 component on the object
 * tagged GameController. Each trigger not tagged Boundary parses penanda and compares it with
 * Trueopsi, adding scoreValue on a match and one to kesalahan otherwise.
 */
using UnityEngine;

public class SentuhanTextlevel9 : MonoBehaviour {
	
	public string penanda;
	public GameObject explosion;
	public int scoreValue;
	
	Level9 gameController;
	
	void Start ()
	{
		GameObject gameControllerObject = GameObject.FindGameObjectWithTag ("GameController");
		if (gameControllerObject != null) 
		{
			gameController = gameControllerObject.GetComponent <Level9> ();
		}
		
		if (gameController == null) 
		{
			Debug.Log ("Cannot find 'GameController' script");
		}
		// Level9 sets ft2 to its most recent label clone, so penanda takes that label's number
		// when this Start runs.
		penanda = gameController.ft2.text;
	}
	
	void OnTriggerEnter(Collider other) 
	{
		if (other.tag == "Boundary")
		{
			return;
		}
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
