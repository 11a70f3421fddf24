/*
 * Loads scenes by name or build index with the chosen load mode, and quits; named loads and
 * quitting first play the attached AudioSource.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Scenemanager : MonoBehaviour {
	public LoadSceneMode loadmode;

	public void loadscene(string sceneName){
		GetComponent<AudioSource> ().Play(); 
		SceneManager.LoadScene (sceneName, loadmode);
	}

	public void LoadScene(int sceneIndex){
		SceneManager.LoadScene (sceneIndex, loadmode);
	}

	public void quit(){
		GetComponent<AudioSource> ().Play(); 
		Application.Quit ();
	}
}
