using UnityEngine;

public class PauseMechanic : MonoBehaviour {

	private GameObject[] pauseObjects;

	// Use this for initialization
	void Start () {
		// Time scale is reset on scene start so a game left paused does not begin frozen.
		Time.timeScale = 1;
		//"find" game objects but "with a certain tag" --> only those tags will pop up on screen on pause
		//--> title "PAUSED", resume button, main menu button
		pauseObjects = GameObject.FindGameObjectsWithTag ("ShowOnPause");
		// Pause items are hidden only after they have been collected, since the tag search skips
		// inactive objects.
		hidePaused ();
	}

	//main method that activates the game objects and hides as well
	//main method that stops the time scale or makes it resume as well
	public void pauseButton(){
		//if the time scale is at the normal time then
		if (Time.timeScale == 1) {
			//0 is stopping the game all together
			Time.timeScale = 0;
			//method to show game objects aka set to actvie
			showPaused ();
		} 
		//if time scale is already stopped then activate the button and 
		//go back to normal time scale
		else if(Time.timeScale==0){
			//prints "high" to check that it activated
			Debug.Log("high");
			//set time scale to normal time
			Time.timeScale = 1;
			//method to hide the pause items
			hidePaused();
		}
	}

	//also activates the main pause method aka to resume the game
	//only used on the resume button to be able to activate different commands
	public void resumeButton(){
		// Resume only acts while paused, so pressing it during play does nothing.
		if (Time.timeScale == 0) {
			Debug.Log ("high");
			Time.timeScale = 1;
			hidePaused ();
		}
	}

	//Update is called once per frame
	//only on update so the "pause" key wont be a repeat
	void Update () {
		//pause action bound to the P on the keyboard
		if(Input.GetKeyDown("p")){
			//activate the main pause method
			pauseButton ();
		}
	}

	//set actve true --> so the items can show up on screen
	public void showPaused(){
		// The list is fixed at Start, so pause items created later are not toggled.
		foreach(GameObject g in pauseObjects){
			g.SetActive (true);
		}
	}

	//set actve false --> turns the game objects off
	public void hidePaused(){
		foreach(GameObject g in pauseObjects){
			g.SetActive (false);
		}
	}
}
