/*
 * Copies the Level2Adv controller's ft2 text into penanda at Start. Any contact except with a
 * Boundary-tagged collider parses penanda and compares it with Trueopsi: a match adds scoreValue,
 * anything else increments kesalahan. Both outcomes spawn an explosion and destroy this object and
 * the other one.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class SentuhanTextlevel2Adv : MonoBehaviour
{

    public string penanda;
    public GameObject explosion;

    public int scoreValue;

    Level2Adv gameController;

    void Start()
    {


        GameObject gameControllerObject = GameObject.FindGameObjectWithTag("GameController");
        if (gameControllerObject != null)
        {
            gameController = gameControllerObject.GetComponent<Level2Adv>();
        }
        if (gameController == null)
        {
            Debug.Log("Cannot find 'GameController' script");
        }
        // Read only at Start, so penanda keeps the text ft2 had at that moment.
        penanda = gameController.ft2.text;

        
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Boundary")
        {
            return;
        }

        // int.Parse throws if penanda holds anything but a whole number.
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
