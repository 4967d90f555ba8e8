using UnityEngine;

public class PlayerMinionMovement : MonoBehaviour {

	private Rigidbody2D rb;
	private Animator anim;

	public float vel;
	public float maxVel;
	public float move;


	void Awake(){
		//Get the rigidbody component for this gameobject
		rb = GetComponent<Rigidbody2D> ();
		//Get the animator component is used for Animation and "importing" to the script
		anim = GetComponent<Animator>();
	} 

	// Use this for initialization
	void Start () {

	}

	//fixedUpdate previously UPDATE 
	//Used since Unity uses physics from Newton's laws of motion F = m x a
	void FixedUpdate(){
		//Minion Moving right continously depending on velocity (vel) and time divided by each frame
		//the if statement is to control that the next minion will be moving but the first one 
		//has to reach a certain max velocity so they dont collide into eachother
		if (rb.velocity.magnitude <= maxVel) {
			// Speed is vel times the physics step, so vel 100 with a 0.02 s step gives 2 units per
			// second to the right.
			rb.velocity = Vector3.right * Time.deltaTime * vel;
		} 
		else {
			rb.velocity = rb.velocity;
		}
	}

	//Used to prevent the player minions from getting stuck on collission
	//Sets them as triggers 
	void OnTriggerEnter2D(Collider2D collision){
		// FrontTowerEvil also stops the minion, so it fights the enemy tower's front hit box too.
		if (collision.gameObject.tag == "FrontEvil" || collision.gameObject.tag == "FrontTowerEvil") {
			//Stop Moving
			rb.velocity = Vector3.zero;
			//store Velocity
			vel = 0;
			//stops idle animation
			anim.SetBool("Idle", false);
			//stops walk animation
			anim.SetBool("Walk", false);
			//starts attack animation
			anim.SetBool("Attack", true);
		}
		// BackFriendly stops the minion behind an ally so the line queues instead of overlapping.
		if (collision.gameObject.tag == "BackFriendly") {
			//Stop Moving
			rb.velocity = Vector3.zero;
			//store Velocity
			vel = 0;
			//Stops Other animations
			anim.SetBool("Walk", false);
			//Idle animation starts
			anim.SetBool("Attack", false);
			anim.SetBool("Idle", true);
		}
		// An untagged trigger is the fallback that restarts walking.
		if(collision.gameObject.tag == "Untagged"){
			rb.velocity = Vector3.right * Time.deltaTime * vel;
			anim.SetBool ("Walk", true);
			anim.SetBool ("Attack", false);
			anim.SetBool ("Idle", false);
		}
	}

	//Used to restart the movement of minions when the it is off colliding or triggers with other objects
	void OnTriggerExit2D(Collider2D collision){
		// The velocity set here points left, but FixedUpdate overrides it with rightward motion
		// once vel is back to 100.
		if (collision.gameObject.tag == "FrontEvil") {
			//resumes velocity
			rb.velocity = Vector3.left * Time.deltaTime * vel;
			//restores velocity
			vel = 100;
			//starts walk animation
			anim.SetBool("Walk", true);
			//Stops Attack Animation
			anim.SetBool("Attack", false);
			//Turns the Idle Animation off
			anim.SetBool("Idle", false);
		}
		// Leaving the ally ahead restores vel to 100 so the queued minion walks on.
		if (collision.gameObject.tag == "BackFriendly") {
			//resumes velocity
			rb.velocity = Vector3.left * Time.deltaTime * vel;
			//restores the velocity
			vel = 100;
			//starts walk animation
			anim.SetBool("Walk", true);
			//stops attack animation
			anim.SetBool("Attack", false);
			//turns idle animation off
			anim.SetBool("Idle", false);
		}
	}
}
