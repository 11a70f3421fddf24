/*
 * Draws a growing two-point line from the GameObject named by lineControl's awal to the one named
 * by akhir. Both values are read once at Start from the object tagged linecontroller.
 */
using UnityEngine;

public class linescript : MonoBehaviour {

	private LineRenderer linerender;
	private float counter;
	private float dist;

	public Transform start;
	public Transform finish;

	public int lengthOfLineRenderer = 20;
	public float linedrawspeed = 6f;

	private lineControl line;

	void Start ()
	{
		GameObject gameControllerObject = GameObject.FindGameObjectWithTag ("linecontroller");

		if (gameControllerObject != null)
		{
			line = gameControllerObject.GetComponent <lineControl>();
		}

		if (line == null)
		{
			Debug.Log ("Cannot find 'GameController' script");
		}

		start = GameObject.Find(line.awal.ToString()).GetComponent<Transform>();
		finish = GameObject.Find(line.akhir.ToString()).GetComponent<Transform>();
		linerender = GetComponent<LineRenderer>();
		



		linerender.SetPosition(0, start.position);
		linerender.SetWidth(0.1f, 0.1f);
		dist = Vector3.Distance(start.position, finish.position);
	}
	void Update () 
	{
		// counter grows by 1/60 each frame and Lerp clamps it at 1, so the line reaches full
		// length after 60 frames whatever the frame time.
		counter += 0.1f / linedrawspeed;
		float x =Mathf.Lerp(0, dist, counter);
		Vector3 pointA = start.position;
		Vector3 pointB = finish.position;
		
		Vector3 pointAlongLine = x * Vector3.Normalize(pointB - pointA) + pointA;
		linerender.SetPosition(1, pointAlongLine);
	}
}
