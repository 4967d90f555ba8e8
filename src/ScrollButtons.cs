using UnityEngine;

public class ScrollButtons : MonoBehaviour {

	Vector3 newPosR;
	Vector3 newPosL;
	Vector3 scrollR = new Vector3 (1,0,0);
	Vector3 scrollL = new Vector3(-1,0,0);

	public float speedLow = 4.0f;

	public float speedMed = 4.1f;

	public float speedHigh = 4.3f;

	void Update () {
		//scroll to the right
		//if it gets to a certain location stop the scroll
		if (transform.position.x > 20.7f) {
			newPosR = new Vector3 (20.7f, transform.position.y, transform.position.z);
			transform.position = newPosR;
		}
		//scroll to the left
		//if it gets to a certain location stop the scroll
		if(transform.position.x < 6.92f){
			newPosL = new Vector3 (6.92f, transform.position.y, transform.position.z);
			transform.position = newPosL;
		}
	}

	//scroll to the right
	public void ScrollR()
	{
		// At speedLow 4 the view moves 4 units per second; holding the button calls this every
		// frame.
		transform.position += scrollR * Time.deltaTime * speedLow;
	}

	//scroll to the left
	public void ScrollL()
	{
		transform.position += scrollL * Time.deltaTime * speedLow;
	}

	//scroll to the right fast
	public void ScrollRFast()
	{
		transform.position += scrollR * Time.deltaTime * speedHigh;
	}

	//scroll to the left fast
	public void ScrollLFast()
	{
		transform.position += scrollL * Time.deltaTime * speedHigh;
	}
}
