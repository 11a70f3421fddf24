/*
 * Each frame, moves a UI element to the main camera's screen projection of a world transform,
 * shifted by a fixed offset.
 */
using UnityEngine;

public class TextObject : MonoBehaviour
{
	public Transform worldobject;
	public Vector2 offset;
	private RectTransform rectTransform;
	void Start()
	{
		rectTransform = GetComponent<RectTransform>();
	}

	void Update()
	{
		Vector3 screenpos = Camera.main.WorldToScreenPoint(worldobject.position);
		rectTransform.anchoredPosition = new Vector2(screenpos.x + offset.x, screenpos.y + offset.y);
	}
}
