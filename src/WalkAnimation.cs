using UnityEngine;

public class WalkAnimation : MonoBehaviour {
	//Animator
	private Animator anim;

	void Awake(){
		//using animator for future plans
		anim = GetComponent<Animator>();
	}
	
	
	// Update is called once per frame
	void Update () {
		//always running left while spawning 
		//defauly boolean has a an arrow in animator and the animator for enemyMinion (right) 
		//and PlayerMinion(left) to show they continue to move until used otherwise
		anim.SetBool("Walk", true);
	}
}
