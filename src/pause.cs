using UnityEngine;
using UnityEngine.SceneManagement;

public class pause : MonoBehaviour
{
    public Transform canvas;
    // Start is called before the first frame update
    void Start()
    {
        // Because this toggles, a canvas left inactive in the scene starts the game paused with
        // the menu shown.
        menupause();  
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void menupause()
    {
        if(!canvas.gameObject.activeInHierarchy)
        {
            canvas.gameObject.SetActive(true);
            // Zero stops WaitForSeconds and deltaTime movement, but Update still runs.
            Time.timeScale = 0f;
        }
        else
        {
            canvas.gameObject.SetActive(false);
            Time.timeScale = 1.0f;
        }
    }

    
}
