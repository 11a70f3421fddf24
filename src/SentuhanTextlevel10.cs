/*
 * Resolves a number label's collision for the Level10 controller, which is found through the
 * GameController tag. penanda is copied from the controller's ft2 text in Start and parsed on each
 * trigger, and colliders tagged Boundary are skipped.
 */
using UnityEngine;

public class SentuhanTextlevel10 : MonoBehaviour {
	
	public string penanda;
	public GameObject explosion;
	public int scoreValue;
	
	Level10 gameController;
	
	void Start ()
	{
		GameObject gameControllerObject = GameObject.FindGameObjectWithTag ("GameController");
		if (gameControllerObject != null) 
		{
			gameController = gameControllerObject.GetComponent <Level10> ();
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
		int nilai = int.Parse (penanda);
		Debug.Log ("penanda =" + nilai);
		// A match with Trueopsi adds scoreValue and a miss adds one to kesalahan. Both branches
		// spawn the explosion and destroy the label and the object it hit.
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
