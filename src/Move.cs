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
			// Mirroring the left edge, the rate grows with the distance past the margin, up to 5 at
			// the edge.
			transform.Rotate(Vector3.up * Time.deltaTime * Mathf.Abs(Screen.width - sensitivity - Input.mousePosition.x));
        }
    }
}
