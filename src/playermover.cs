using UnityEngine;

public class playermover : MonoBehaviour
{
    
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Horizontal turns up to 150 degrees per second about Y. Vertical moves up to 3 units per
        // second along local forward.
        float x = Input.GetAxis("Horizontal") * Time.deltaTime *150.0f;
        float z = Input.GetAxis("Vertical") * Time.deltaTime  *3.0f;

        transform.Rotate(0, x,0);
        transform.Translate(0, 0, z);
    }
}
