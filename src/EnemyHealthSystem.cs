using UnityEngine;
using UnityEngine.UI;

public class EnemyHealthSystem : MonoBehaviour {

	public Text text;
	private float timer;

	public int currentHealth = 100;
	public int maxHealth = 100;

	void Awake(){

	}

	public void Start () {

	}

	//Update is called once per frame
	void Update () {
		//UI text above enemy minions head
		Vector3 temp = new Vector3 (transform.position.x + 0.168f, transform.position.y + 0.55f, transform.position.z);
		// The label follows the minion each frame, offset slightly right and 0.55 above its pivot.
		text.transform.position = temp;
		text.text = currentHealth + "/" + maxHealth;

		//if health is less than or equal to 0 then detsroy minion
		if(currentHealth <= 0){
			// Health is set to 0 before Destroy, which takes effect after this frame, so the label
			// never shows a negative value.
			currentHealth = 0;
			Destroy(gameObject);
		}

		//health max is 100
		if(currentHealth > maxHealth){
			// The cap follows maxHealth, so raising maxHealth in the inspector raises the limit
			// too.
			currentHealth = maxHealth;
		}
	}

	//activated when the health bar collides with a "FrontFriendly" tag
	void OnTriggerEnter2D(Collider2D collision){
		if (collision.gameObject.tag == "FrontFriendly") {
			// Each entry starts another repeating 10-point hit every 0.8 s, so overlapping contacts
			// stack until the first of them ends.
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

}
