/*
 * Destroys itself and any non-Boundary collider entering its trigger, after playing its
 * AudioSource and spawning an explosion.
 */
using UnityEngine;

public class sentuhan : MonoBehaviour 
{

	public GameObject explosion;

    void OnTriggerEnter(Collider other)
    {
    	if (other.tag == "Boundary")
		{
			return;
		}

		GetComponent<AudioSource>().Play ();
		Instantiate (explosion, transform.position, transform.rotation);
		Destroy (other.gameObject);
		Destroy (gameObject);

    }
}
