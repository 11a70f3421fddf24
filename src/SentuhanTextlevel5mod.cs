/*
 * Decides a number hit for Level5mod: colliders tagged Boundary are skipped, a match with Trueopsi
 * adds scoreValue, a mismatch increments kesalahan, and each decided hit spawns an explosion and
 * destroys both objects.
 */
using UnityEngine;

public class SentuhanTextlevel5mod : MonoBehaviour 
{

	public string penanda;	
	public GameObject explosion;
	public int scoreValue;
	private Level5mod gameController;
	
	void Start()
	{
		GameObject gameControllerObject = GameObject.FindGameObjectWithTag ("GameController");
		if (gameControllerObject != null)
		{
			gameController = gameControllerObject.GetComponent <Level5mod>();
		}
		if (gameController == null)
		{
			Debug.Log ("Cannot find 'GameController' script");
		}
		// penanda is set once from the controller's latest clone text, before any collision can be
		// judged.
		penanda=gameController.ft2.text;

	}

    void OnTriggerEnter(Collider other)
    {
    	if (other.tag == "Boundary")
		{
			return;
		}

        // int.Parse throws when penanda is not an integer.
        int nilai = int.Parse(penanda);
        Debug.Log("penanda ="+nilai);
       
        //kondisi hasil jawaban

        if (nilai == gameController.Trueopsi) {
			gameController.AddScore (scoreValue);   	
            Instantiate (explosion, transform.position, transform.rotation);
            Destroy (other.gameObject);
            Destroy (gameObject);
        } 
        else {
        	Instantiate (explosion, transform.position, transform.rotation);
            gameController.kesalahan++;
            Destroy (other.gameObject);
            Destroy (gameObject);

        }

    }
}
