using UnityEngine;
public class Move : MonoBehaviour {

    private int sensitivity = 5;

	private void Update () {
       
        // Within 5 px of the left edge the turn speed grows with the distance past the margin; at
        // x 0 it is 5 degrees per second.
        if(Input.mousePosition.x < sensitivity){
            transform.Rotate(-Vector3.up * Time.deltaTime * Mathf.Abs(sensitivity - Input.mousePosition.x));
        }
        else if (Input.mousePosition.x > Screen.width - sensitivity){
			// This rate uses the distance to the screen edge, not to the margin, so it shrinks
			// toward the edge, from 5 down to 0.
			transform.Rotate(Vector3.up * Time.deltaTime * Mathf.Abs(Screen.width - Input.mousePosition.x));
        }
    }
}
