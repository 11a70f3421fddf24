using UnityEngine;

public class penggerak_PeluruBlutot : MonoBehaviour 
{
	public float kecepatan;
	// Use this for initialization
	void Start () 
	{
		
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Moves along world forward, the firing direction in the two-player layout.
		transform.position += Vector3.forward * kecepatan * Time.deltaTime;
	}
}
