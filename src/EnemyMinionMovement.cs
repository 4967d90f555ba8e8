using UnityEngine;

public class EnemyMinionMovement : MonoBehaviour {
	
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
		//Minion Moving left continously depending on velocity (vel) and time divided by each frame
		//the if statement is to control that the next minion will be moving but the first one 
		//has to reach a certain max velocity so they dont collide into eachother
		if (rb.velocity.magnitude <= maxVel) {
			// Speed is vel times the physics step, so vel 100 with a 0.02 s step gives 2 units per
			// second; with vel at 0 the minion stays stopped.
			rb.velocity = Vector3.left * Time.deltaTime * vel;
		} 
		else {
			// Above maxVel the existing velocity is kept, so external pushes are not overwritten.
			rb.velocity = rb.velocity;
		}
	}

	//OnTriggerEnter2D is where the collision between objects would be initiated
	//normal collision methods are unusable since they are missing their physics (using triggers)
	//Collision is for when the enemy minions come in contact with FrontFriendly tag(can come from Player Minions or Player Tower)
	//also works for "Player Tower" because the front of the tower has a hit box to help kill the minions faster
	//Collsion also handles the minions animation
	void OnTriggerEnter2D(Collider2D collision){
		//if the Enemy Minion triggers the FrontFriendly Tag
		if (collision.gameObject.tag == "FrontFriendly" || collision.gameObject.tag == "FrontTowerFriendly") {
			//Stop Moving
			rb.velocity = Vector3.zero;
			//store Velocity
			vel = 0;
			//Stops Walking animation
			anim.SetBool("Walk", false);
			//Attack animation starts
			anim.SetBool("Attack", true);
			// All three animator flags are set together so exactly one state, Attack, is active.
			anim.SetBool("Idle", false);
		}

		//if the enemy minion triggers a "BackEvil" tag (can be from a player tower)
		if (collision.gameObject.tag == "BackEvil") {
			//Stop Moving
			rb.velocity = Vector3.zero;
			//store Velocity
			vel = 0;
			//Stops Walking animation
			anim.SetBool("Walk", false);
			//Idle animation starts
			anim.SetBool("Attack", false);
			// Meeting a BackEvil stops the minion and shows Idle so queued minions wait in line.
			anim.SetBool("Idle", true);
		}
		// An untagged trigger is the fallback that restarts walking.
		if(collision.gameObject.tag == "Untagged"){
			rb.velocity = Vector3.left * Time.deltaTime * vel;
			anim.SetBool ("Walk", true);
			anim.SetBool ("Attack", false);
			anim.SetBool ("Idle", false);
		}
	}

	//used to keep the minion stop moving when the trigger is still there
	void OnTriggerStay2D(Collider2D collision){
		//if the enemy minion collides with the tag "BackEvil" stop moving and play idle animation
		if(collision.gameObject.tag == "BackEvil"){
			//stops movement
			rb.velocity = Vector3.zero;
			// vel is zeroed as well as the velocity, otherwise FixedUpdate would restart movement
			// while still in contact.
			vel = 0;
			//sets walk animation off
			anim.SetBool("Walk", false);
			//Idle animation on
			anim.SetBool("Attack", false);
			// Re-applied every physics step so Idle holds for as long as the overlap lasts.
			anim.SetBool("Idle", true);
		}
	}

	//OnTriggerExit2D is called when the trigger stops making contact with the other object
	void OnTriggerExit2D(Collider2D collision){
		//if the enemy minion stops collieder with "FrontFriendly" tag
		if (collision.gameObject.tag == "FrontFriendly") {
			//resumes velocity
			rb.velocity = Vector3.left * Time.deltaTime * vel;
			//restores the velocity
			vel = 100;
			//starts walk animation
			anim.SetBool("Walk", true);
			//Stops Attack Animation
			anim.SetBool("Attack", false);
			//stops idle animation
			anim.SetBool("Idle", false);
		}
		// Exit sets vel back to 100 after computing the velocity from the old vel, so movement
		// actually resumes on the next FixedUpdate.
		if (collision.gameObject.tag == "BackEvil") {
			//resumes velocity
			rb.velocity = Vector3.left * Time.deltaTime * vel;
			//restores the velocity
			vel = 100;
			//starts walk animation
			anim.SetBool("Walk", true);
		}
	}

}
