/*
 * Spawns an enemy minion on start, then again after each randomly chosen delay.
 */
using UnityEngine;

public class MinionSpawnerEnemy : MonoBehaviour {

	public GameObject EnemyMinionToSpawn;

	private float timeSinceLastSpawn;
	private float randomTime;

	// Use this for initialization
	void Start () {
		spawnMinion ();
		// Overwrites the delay the first spawn just set, so only the first wait uses 3–8 s.
		randomTime = Random.Range (3f, 8f);
	}
	
	// Update is called once per frame
	void Update () {
		timeSinceLastSpawn += Time.deltaTime;

		if( timeSinceLastSpawn >= randomTime){
			spawnMinion ();
			timeSinceLastSpawn = 0;
		}
	}

	void spawnMinion (){
		Instantiate (EnemyMinionToSpawn, new Vector3 (26.1f, 2.4f, -1f), Quaternion.identity);
		randomTime = Random.Range (2.5f, 8f);
	}
}
