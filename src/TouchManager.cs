using UnityEngine;

public class TouchManager : MonoBehaviour
{
    public float carSpeed;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Two or more simultaneous touches move nothing.
        if (Input.touchCount == 1)
        { // user is touching the screen with a single touch
            Touch touch = Input.touches[0]; // get the touch
            // Integer half width, e.g. 1081 gives 540. A touch exactly on that line moves nothing.
            // Multiplying by deltaTime makes carSpeed units per second.
            if (touch.position.x < Screen.width / 2)
            {
                ///Perform left button logic
                transform.position += Vector3.left * carSpeed * Time.deltaTime;
            }

            else if (touch.position.x > Screen.width / 2)
            {
                //Perfomr right button logic
                transform.position += Vector3.right * carSpeed * Time.deltaTime;
            }
        }
    }
}
