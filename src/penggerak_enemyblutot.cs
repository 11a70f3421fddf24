using UnityEngine;

public class penggerak_enemyblutot : MonoBehaviour 
{
	public float kecepatan;
	public float wktu=20f;
	// Use this for initialization
	void Start () 
	{
		
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Moves toward the player along world back at kecepatan units per second.
		transform.position += Vector3.back * kecepatan * Time.deltaTime;
		wktu -= Time.deltaTime;
		Debug.Log(wktu);
		// The object destroys itself once its lifetime falls below 1 second, about 19 seconds
		// after spawn with the default.
		if(wktu<1){
			Destroy(gameObject);
		}
	}
}
