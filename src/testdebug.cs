using UnityEngine;

public class testdebug : MonoBehaviour
{
    public RectTransform vangkeposisi;
    public GameObject posisi;
    public Vector2 offset;
    // Start is called before the first frame update
    void Start()
    {
        var bangke = GameObject.Instantiate(Resources.Load("bangke"),posisi.transform.position, Quaternion.identity) as GameObject;

        Vector2 posi = Camera.main.WorldToScreenPoint(posisi.transform.position);

        // Screen pixels are used as anchoredPosition, so the result lines up with the object only
        // with a bottom-left anchor and a canvas scale of 1.
        bangke.GetComponent<RectTransform>().anchoredPosition = new Vector2(posi.x + offset.x, posi.y + offset.y);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
