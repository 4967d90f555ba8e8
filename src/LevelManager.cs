/*
 * Loads a scene by name or quits the application, logging each request through Debug.Log first.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelManager : MonoBehaviour {
	
	public void LoadLevel(string name){
		Debug.Log ("Level load requested for: " + name);
		SceneManager.LoadScene(name);
	}
	
	public void QuitRequest(){
		Debug.Log ("I Want to Quit!");
		Application.Quit ();
	}
	
}
