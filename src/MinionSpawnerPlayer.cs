/*
 * Spawns a player minion when delaySpawn is called, then blocks more spawns until a 2-second
 * cooldown, counted down in Update, expires.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class MinionSpawnerPlayer : MonoBehaviour  {

	public GameObject MinionToSpawn;
	public Text coolDown;

	private bool spawned = false;
	private float decay = 0;

	public void Start(){
		decay = 0f;
	}

	public void Update(){
		Reset ();
		if (decay > 0) {
			// Shows the raw remaining seconds, such as 1.5 half a second after a spawn.
			coolDown.text = string.Empty + decay;
		} else {
			coolDown.text = string.Empty;
		}
	}

	public void delaySpawn(){
		if(spawned != true){
			decay = 2;
			spawned = true;
			spawnMinion ();
		}
	}

	void spawnMinion (){
		Instantiate (MinionToSpawn, new Vector3 (1.4f, 2.4f, -1f), Quaternion.identity);
	}

	void Reset(){
		if(spawned == true && decay > 0){
			decay -= Time.deltaTime;
		}
		if(decay < 0){
			decay = 0f;
			spawned = false;
		}
	}

}
