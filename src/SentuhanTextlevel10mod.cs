/*
 * Judges a number object when something other than a Boundary enters its trigger. A value equal to
 * Level10mod's Trueopsi adds scoreValue, and any other value raises kesalahan. Either way an
 * explosion spawns and both objects are destroyed.
 */
using UnityEngine;

public class SentuhanTextlevel10mod : MonoBehaviour
{
    public string penanda;
    public GameObject explosion;
    public int scoreValue;
    private Level10mod gameController;

    void Start()
    {
        GameObject gameControllerObject = GameObject.FindGameObjectWithTag("GameController");
        if (gameControllerObject != null)
        {
            gameController = gameControllerObject.GetComponent<Level10mod>();
        }
        if (gameController == null)
        {
            Debug.Log("Cannot find 'GameController' script");
        }
        // Captures the controller's most recent number text once, so the controller must be found
        // before this line.
        penanda = gameController.ft2.text;

    }

    void OnTriggerEnter(Collider other)
    {

        if (other.tag == "Boundary")
        {
            return;
        }

        // Throws unless penanda holds an integer string.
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
            Instantiate(explosion, transform.position, transform.rotation);
            gameController.kesalahan++;
            Destroy(other.gameObject);
            Destroy(gameObject);

        }

    }
}
