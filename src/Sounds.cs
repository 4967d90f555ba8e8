using UnityEngine;

public class Sounds : MonoBehaviour {

	//turns sound on and makes it so it is not in pause
	public void SoundOn(){
		Debug.Log ("Sound on");
		// AudioListener.pause affects all audio in the scene, not just one source.
		AudioListener.pause = false;
	}

	//pauses the sound so it turns off
	public void SoundOff(){
		Debug.Log("Sound off");
		AudioListener.pause = true;
	}
}
