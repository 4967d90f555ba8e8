using UnityEngine;

public class Rotation : MonoBehaviour
{
	private float angle;
	private Rigidbody2D rb;

	// Use this for initialization
	void Start ()
	{
		rb = GetComponent<Rigidbody2D> ();
	}
	
	// Update is called once per frame
	void Update ()
	{

	}


	void FixedUpdate ()
	{
		rb = GetComponent<Rigidbody2D> ();
		//finds the vector of the rb with velocity (only direction 0,0,0,) to (actual direction 1,1,0)
		Vector2 direction = rb.velocity;
		// Atan2 turns the velocity into a heading in degrees, so moving left gives 180 and moving
		// right gives 0; at rest it gives 0.
		angle = Mathf.Atan2 (direction.y, direction.x) * Mathf.Rad2Deg;
		transform.rotation = Quaternion.AngleAxis (angle, Vector3.forward);
	}
}
