/*
 * Keeps two networked player scores and shows them, along with an addition question built from the
 * game controller's two numbers, in three UI Text fields. Adding a score rewrites its text at
 * once.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;

public class pengubahtext : NetworkBehaviour {
	public Text child1;
	public Text child2;
	public Text child3;

	/// <summary>
	/// SyncVar values are replicated from the server to clients.
	/// </summary>
	[SyncVar] public int p1score;
	[SyncVar] public int p2score;

	private muli gameController;

	public void AddScore1(int newScoreValue)
	{
		p1score += newScoreValue;
		UpdateScore1();
	}

	void UpdateScore1()
	{
		child1.text = " P1 : " + p1score;
	}

	public void AddScore2(int newScoreValue)
	{
		p2score += newScoreValue;
		UpdateScore2();
	}

	void UpdateScore2()
	{
		child2.text = " P2 : " + p2score;
	}

	public void updatesoal () {
		// Reads the operands from the muli component that Start looks up, so it depends on Start
		// having found it.
		child3.text = "Soal : " + gameController.angka1 + " + " + gameController.angka2;
	}

	void Start () {
		GameObject gameControllerObject = GameObject.FindGameObjectWithTag ("GameController");
		if (gameControllerObject != null) {
			gameController = gameControllerObject.GetComponent <muli>();
		}
		if (gameController == null) {
			Debug.Log ("Cannot find 'GameController' script");
		}
	}


	void Update () {

		// Only the owning view refreshes all three texts, and it does so every frame from the
		// current values.
		if(this.GetComponent<NetworkView>().isMine)
		{
			UpdateScore1 ();
			UpdateScore2 ();
			updatesoal ();
		}
	}
}
