using UnityEngine;

public class TouchTest : MonoBehaviour {
    // Use this for initialization
    void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.touchCount > 0 )
        {
            // Only the first touch is logged, in screen pixels, every frame.
            Debug.Log(Input.GetTouch(0).position);
        }
	}
}
