using UnityEngine;

public class penggerak_Peluru : MonoBehaviour 
{
	public float kecepatan;
	// Use this for initialization
	void Start () 
	{
		
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Scaling by deltaTime makes the bullet speed in units per second, not per frame.
		transform.position += Vector3.up * kecepatan * Time.deltaTime;
	}
}
