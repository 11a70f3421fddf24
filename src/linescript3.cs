/*
 * Grows a line from one scene object toward another. Start finds the lineControl3 on the object
 * tagged linecontroller and looks up the objects named by its awal and akhir values. Each Update
 * then moves the line's end point further toward finish.
 */
using UnityEngine;
using UnityEngine.UI;

public class linescript3 : MonoBehaviour {
	private LineRenderer linerender;
	private float counter;
	private float dist;
	public Transform start;
	public Transform finish;
	lineControl3 line;
	public int lengthOfLineRenderer = 20;
	public float linedrawspeed = 6F;


	// Use this for initialization
	void Start () {

		GameObject controller = GameObject.FindGameObjectWithTag("linecontroller");
		if (controller != null)
		{
			line = controller.GetComponent<lineControl3>();
		}
		if (line == null)
		{
			Debug.Log("Cannot find 'GameController' script");
		}
		start = GameObject.Find( line.awal.ToString() ).GetComponent<Transform>();
		finish = GameObject.Find(line.akhir.ToString()).GetComponent<Transform>();
		linerender = GetComponent<LineRenderer>();
		linerender.SetPosition(0, start.position);
		linerender.SetWidth(0.1f, 0.1f);
		dist = Vector3.Distance(start.position, finish.position);
	}
	
	// Update is called once per frame
	void Update () {
		// With the default speed, counter gains 0.1/6 ≈ 0.0167 per frame and reaches 1 after 60
		// frames; Mathf.Lerp clamps there, so the end point stops at distance dist.
		counter += 0.1f / linedrawspeed;

		float x = Mathf.Lerp(0, dist, counter);

		Vector3 A = start.position;
		Vector3 B = finish.position;
		Vector3 pointAlongLine = x * Vector3.Normalize(B - A) + A;
		linerender.SetPosition(1, pointAlongLine);
	}
}
