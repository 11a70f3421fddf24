/*
 * Handles hits on a networked answer label. At start it looks up the game controller and related
 * objects by tag. On a trigger contact it scores only when the label carries the correct option.
 * penanda is copied from the controller's tanda, and its string form is the tag used to find the
 * matching penggerak_enemyblutot. Removal and explosions go through the legacy Unity networking
 * calls.
 */
using UnityEngine;

public class SentuhanTextBluto : MonoBehaviour {
    public int penanda;
    public int penanda2;
    public int speed;
    public Canvas simpan;
    public GameObject explosion;
    public int scoreValue;
    private muli gameController;
    private penggerak_enemyblutot jawaban;
    private pengubahtext scoreUpdating;

    void Start() {
        GameObject gameControllerObject = GameObject.FindGameObjectWithTag("GameController");
        if (gameControllerObject != null) {
            gameController = gameControllerObject.GetComponent<muli>();
        }
        if (gameController == null) {
            Debug.Log("Cannot find 'GameController' script");
        }
        // penanda is read once here, so later changes to the controller's tanda do not affect this
        // label.
        penanda = gameController.tanda;
        GameObject jawabanObject = GameObject.FindGameObjectWithTag(penanda.ToString());
        if (jawabanObject != null) {
            jawaban = jawabanObject.GetComponent<penggerak_enemyblutot>();
        }
        if (jawaban == null) {
            Debug.Log("Cannot find 'GameController' script");
        }
        GameObject scoreObject = GameObject.FindGameObjectWithTag("P1");
        if (scoreObject != null) {
            scoreUpdating = scoreObject.GetComponent<pengubahtext>();
        }
        if (scoreUpdating == null) {
            Debug.Log("Cannot find 'GameController' script");
        }
        penanda2 = gameController.tanda2;
    }

    void OnTriggerEnter(Collider other) {
        if (other.tag == "Boundary") {
            return;
        }
        // On the correct option only peluru1 and peluru2 count. peluru1 sends AddScore1 with 5 and
        // peluru2 sends AddScore2 with 10 to every peer, then the bullet and the label are removed
        // and an explosion is spawned. Any other collider is ignored.
        if (penanda == gameController.Trueopsi) {
            if (other.tag == "peluru1") {
                gameController.GetComponent<NetworkView>().RPC("AddScore1", RPCMode.All, 5);
                jawaban.kecepatan = 3000f;
                Network.Destroy(other.gameObject);
                Network.Destroy(gameObject);
                Network.Instantiate(explosion, transform.position, transform.rotation, 0);
                Debug.Log("haiii");
                Debug.Log(penanda);
            }
            if (other.tag == "peluru2") {
                gameController.GetComponent<NetworkView>().RPC("AddScore2", RPCMode.All, 10);
                jawaban.kecepatan = 3000f;
                Network.Destroy(other.gameObject);
                Network.Destroy(gameObject);
                Network.Instantiate(explosion, transform.position, transform.rotation, 0);
                Debug.Log(penanda2);
            }
        } else {
            // A wrong option is removed together with whatever touched it, except Boundary, and
            // scores nothing.
            jawaban.kecepatan = 3000f;
            Network.Destroy(other.gameObject);
            Network.Destroy(gameObject);
            Network.Instantiate(explosion, transform.position, transform.rotation, 0);
        }
    }
}
