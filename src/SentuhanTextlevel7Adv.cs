/*
 * Handles one spawned answer object. Start finds the GameController-tagged Level7Adv and copies
 * its current ft2 text into penanda. A trigger with anything not tagged Boundary compares that
 * number with Trueopsi, then either adds scoreValue or increments kesalahan.
 */
using UnityEngine;
using UnityEngine.UI;

public class SentuhanTextlevel7Adv : MonoBehaviour
{
    public string penanda;
    public GameObject explosion;
    public int scoreValue;
    private Level7Adv gameController;
    void Start()
    {
        GameObject gameControllerObject = GameObject.FindGameObjectWithTag("GameController");
        if (gameControllerObject != null)
        {
            gameController = gameControllerObject.GetComponent<Level7Adv>();
        }
        if (gameController == null)
        {
            Debug.Log("Cannot find 'GameController' script");
        }
        penanda=gameController.ft2.text;
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Boundary")
        {
            return;
        }
        // int.Parse throws if penanda is not a whole number. Both outcomes spawn explosion and
        // destroy both objects.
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
