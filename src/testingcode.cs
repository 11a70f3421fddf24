using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class testingcode : MonoBehaviour {
	public GameObject ohek;

	// Use this for initialization
	void Start () {
		
		panggil ();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// Logs, waits three seconds of scaled game time, then logs again.
	/// </summary>
	IEnumerator delay()
	{
		Debug.Log ("haiiii");
		yield return new WaitForSeconds(3);
		Debug.Log ("haiiii juga");
	}
	
	void panggil()
	{
		StartCoroutine (delay ());
	}

}
