/*
 * Moves the player sideways with one touch and fires bullet pairs from posisi1 and posisi2.
 * Touches left or right of screen centre move it at 4 units per second, and touches in the bottom
 * quarter shoot at most once per firerate seconds. Holding Jump shoots every frame.
 */
using UnityEngine;

namespace WorldToScreen
{
public class playerMovement : MonoBehaviour 
{
	public GameObject peluru;
	public Transform posisi1;
	public Transform posisi2;
	private float kecepatan=4f;
    public float firerate;
    private float nextfire;

	// Use this for initialization
	void Start () 
	{

	}

	// Update is called once per frame
	void Update () 
	{
		if(Input.touchCount==1){
			Touch touch = Input.touches[0];

			//gerak ke kiri dan ke kanan
			if(touch.position.x < (Screen.width / 2)){
				transform.position += Vector3.left * kecepatan * Time.deltaTime;
			}else if(touch.position.x > (Screen.width / 2)){
				transform.position += Vector3.right * kecepatan * Time.deltaTime;
			}

			//menembak
			if(touch.position.y < (Screen.height / 4) && Time.time > nextfire){
				// With firerate 0.25 and a shot at Time.time 10, the next touch shot waits until
				// after 10.25.
				nextfire = Time.time + firerate;
				Instantiate(peluru, posisi1.position, posisi1.rotation);
				Instantiate(peluru, posisi2.position, posisi2.rotation);
				GetComponent<AudioSource>().Play ();
			}

		}

		if (Input.GetButton ("Jump"))
		{
			Instantiate(peluru, posisi1.position, posisi1.rotation);
			Instantiate(peluru, posisi2.position, posisi2.rotation);
			GetComponent<AudioSource>().Play ();

		}
	}
}
}
