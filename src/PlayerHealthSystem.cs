using UnityEngine;
using UnityEngine.UI;

public class PlayerHealthSystem : MonoBehaviour {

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
		//UI text above friendly minions head
		Vector3 temp = new Vector3 (transform.position.x - 0.168f, transform.position.y + 0.55f, transform.position.z);
		// The label is offset left here, mirroring the enemy label, which is offset right.
		text.transform.position = temp;
		text.text = currentHealth + "/" + maxHealth;

		//if health is less than or equal to 0 then destroy friendly minions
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

	//activated when the health bar collides with a "FrontEvil" tag
	void OnTriggerEnter2D(Collider2D collision){
		if (collision.gameObject.tag == "FrontEvil") {
			// Each entry starts another repeating 10-point hit every 0.8 s, so two overlapping
			// contacts deal 20 per tick until the first of them ends.
			InvokeRepeating ("M1Damage", 0.0f, 0.8f);
		}
	}

	//stops the damage when the "FrontEvil" leaves or is destroyed
	void OnTriggerExit2D(Collider2D collision){
		if (collision.gameObject.tag == "FrontEvil") {
			CancelInvoke ("M1Damage");
		}
	}

	//activates M1Damage()
	void M1Damage(){
		currentHealth = currentHealth - 10;
	}

}
