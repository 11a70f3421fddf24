/*
 * Finds its Level4 controller by the GameController tag in Start and copies the controller's ft2
 * text into penanda there, so the label keeps the value shown at that moment.
 */
using UnityEngine;

/// <summary>
/// Hit handler for a Level4 label. A match scores and a mismatch adds to kesalahan.
/// </summary>
public class SentuhanTextlevel4 : MonoBehaviour {
	
	public string penanda;
	public GameObject explosion;
	public int scoreValue;
	
	Level4 gameController;
	
	void Start ()
	{
		GameObject gameControllerObject = GameObject.FindGameObjectWithTag ("GameController");
		if (gameControllerObject != null) 
		{
			gameController = gameControllerObject.GetComponent <Level4> ();
		}
		
		if (gameController == null) 
		{
			Debug.Log ("Cannot find 'GameController' script");
		}
		penanda = gameController.ft2.text;
	}
	
	void OnTriggerEnter(Collider other) 
	{
		// Boundary colliders return early, so touching one neither scores nor counts a mistake.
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
