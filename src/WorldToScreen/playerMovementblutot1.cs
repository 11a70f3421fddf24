/*
 * Handles input for the networked player owned on this machine. Touch moves it sideways at 70
 * units per second. A touch in the bottom fifth of the screen shoots networked bullets from
 * posisi2 when firerate allows.
 */
using UnityEngine;

namespace WorldToScreen
{
public class playerMovementblutot1 : TestActor 
{
	private muli gameController;
	public GameObject peluru;
	public Transform posisi1;
	public Transform posisi2;
	private float kecepatan=70f;
    public float firerate;
    private float nextfire;

	// Use this for initialization
	void Start () 
	{
		GameObject gameControllerObject = GameObject.FindGameObjectWithTag ("GameController");
		if (gameControllerObject != null)
		{
			gameController = gameControllerObject.GetComponent <muli>();
		}
		if (gameController == null)
		{
			Debug.Log ("Cannot find 'GameController' script");
		}

	}

	// Update is called once per frame
	void Update () 
	{
		// Instances owned by other peers skip all input, so only one copy reacts to this device.
		if(GetComponent<NetworkView>().isMine){

			if(Input.touchCount==1){
				Touch touch = Input.touches[0];

				//gerak ke kiri dan ke kanan
				if(touch.position.x < (Screen.width / 2)){
					transform.position += Vector3.left * kecepatan * Time.deltaTime;
				}else if(touch.position.x > (Screen.width / 2)){
					transform.position += Vector3.right * kecepatan * Time.deltaTime;
				}

				//menembak
				if(touch.position.y < (Screen.height / 5) && Time.time > nextfire){
					nextfire = Time.time + firerate;
					// Spawned on every peer through Network.Instantiate, whereas Jump spawns
					// locally from posisi1 without the firerate gate.
					Network.Instantiate(peluru, posisi2.position, posisi2.rotation, 0);
					GetComponent<AudioSource>().Play ();
				}

				}

			if (Input.GetButton ("Jump"))
			{
				Instantiate(peluru, posisi1.position, posisi1.rotation);
				GetComponent<AudioSource>().Play ();

			}
		}
	}
}
}
