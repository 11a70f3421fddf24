/*
 * Scores a collision. When this trigger meets anything not tagged Boundary, it compares the number
 * copied at Start from the game controller's ft2 text with the controller's Trueopsi. A match adds
 * scoreValue, and any other value adds one to kesalahan.
 */
using UnityEngine;

public class SentuhanText : MonoBehaviour
{
    public string penanda;
    public GameObject explosion;
    public int scoreValue;
    SpwanObject gameController;
    // Use this for initialization
    void Start()
    {
        GameObject gameControllerObject = GameObject.FindGameObjectWithTag("GameController");
        if (gameControllerObject != null)
        {
            gameController = gameControllerObject.GetComponent<SpwanObject>();
        }
        if (gameController == null)
        {
            Debug.Log("Cannot find 'GameController' script");
        }
        // Copied once, so later changes to that text are not seen here.
        penanda = gameController.ft2.text;
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Boundary")
        {
            return;
        }
        // int.Parse throws if penanda is not a whole number.
        int nilai = int.Parse(penanda);
        Debug.Log("penanda =" + nilai);
        if (nilai == gameController.Trueopsi)
        {
            gameController.AddScore(scoreValue);
            Instantiate(explosion, transform.position, transform.rotation);
            Destroy(other.gameObject);
            Destroy(gameObject);
        }
        else
        {
            // Both branches spawn the explosion and destroy both colliding objects, and they
            // differ only in score versus mistake count.
            Instantiate(explosion, transform.position, transform.rotation);
            gameController.kesalahan=gameController.kesalahan+1;
            Destroy(other.gameObject);
            Destroy(gameObject);

        }
    }
}
