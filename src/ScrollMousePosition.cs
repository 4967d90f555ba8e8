using UnityEngine;

public class ScrollMousePosition : MonoBehaviour {

	Vector3 newPosR;
	Vector3 newPosL;
	private float sensLow = 75f;
	private float sensMed = 25f;
	private float sensHigh = 5f;
	Vector3 scrollR = new Vector3 (1,0,0);
	Vector3 scrollL = new Vector3(-1,0,0);

	public float speedLow = 4.0f;

	public float speedMed = 4.1f;

	public float speedHigh = 4.3f;


	void Update () {
		//move screem right if mouse goes past the edge of the screen
		if(Input.mousePosition.x >= Screen.width - sensLow){
			transform.position += scrollR * Time.deltaTime * speedLow;
		}
		//move screem left if mouse goes past the edge of the  screen
		if(Input.mousePosition.x <= sensLow){
			transform.position += scrollL * Time.deltaTime * speedLow;
		}

		//move screen right if mouse goes past the edge of the screen
		if(Input.mousePosition.x >= Screen.width - sensMed){
			transform.position += scrollR * Time.deltaTime * speedMed;
		}
		//move screem left if mouse goes past the edge of the screen
		if(Input.mousePosition.x <= sensMed){
			transform.position += scrollL * Time.deltaTime * speedMed;
		}

		//move screen right if mouse goes past the edge of the screen
		if(Input.mousePosition.x >= Screen.width - sensHigh){
			transform.position += scrollR * Time.deltaTime * speedHigh;
		}
		//move screem left if mouse goes past the edge of the screen
		if(Input.mousePosition.x <= sensHigh){
			transform.position += scrollL * Time.deltaTime * speedHigh;
		}

		//if the screen is going past the certain x value then the freeze the screen for this value
		if (transform.position.x > 20.7f) {
			newPosR = new Vector3 (20.7f, transform.position.y, transform.position.z);
			transform.position = newPosR;
		}
		//if the screen is going past the certain x value then the freeze the screen for this value
		if(transform.position.x < 6.92f){
			newPosL = new Vector3 (6.92f, transform.position.y, transform.position.z);
			transform.position = newPosL;
		}
	}
}
