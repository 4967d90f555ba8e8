using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class TowerEvilHealthSystem : MonoBehaviour {

	public Text text;
	private float timer;

	public int currentHealth = 5000;
	public int maxHealth = 5000;

	void Awake(){

	}

	public void Start () {
		// Regeneration runs as a coroutine for as long as this object exists.
		StartCoroutine(Regen ());
	}

	//Update is called once per frame
	void Update () {
		//UI text above tower's head
		Vector3 temp = new Vector3 (transform.position.x, transform.position.y + 2.7f, transform.position.z);
		text.transform.position = temp;
		text.text = currentHealth + "/" + maxHealth;


		//if health is less than or equal to 0 then destroy enemy tower
		if(currentHealth <= 0){
			// Health is set to 0 before Destroy, which takes effect after this frame, so the label
			// never shows a negative value.
			currentHealth = 0;
			Destroy(gameObject);
		}

		//health max is 5000
		if(currentHealth > maxHealth){
			currentHealth = maxHealth;
		}
	}

	//activated when the health bar collides with a "FrontFriendly" tag
	void OnTriggerEnter2D(Collider2D collision){
		if (collision.gameObject.tag == "FrontFriendly") {
			// Each entry adds another repeating 10-point hit every 0.8 s, so several attackers
			// stack their damage until the first of them leaves.
			InvokeRepeating ("M1Damage", 0.0f, 0.8f);
		}
	}

	//stops the damage when the "FrontFriendly" leaves or is destroyed
	void OnTriggerExit2D(Collider2D collision){
		if (collision.gameObject.tag == "FrontFriendly") {
			CancelInvoke ("M1Damage");
		}
	}

	//activates M1Damage()
	void M1Damage(){
		currentHealth = currentHealth - 10;
	}

	IEnumerator Regen(){
		// The loop has no exit condition and runs until the object is destroyed.
		for(int i = 1; i>0; i++){
			yield return new WaitForSeconds(2f);
			// Regen is 1 point per 2 s, so 100 lost health takes 200 s to recover.
			if(currentHealth<maxHealth){
				currentHealth++;
			}
		}

	}


}
