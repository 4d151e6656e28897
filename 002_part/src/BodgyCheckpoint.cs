/*
 * Keeps the player's respawn point. It starts at the starting position and moves to each trigger
 * tagged Respawn that the player enters. Pressing R teleports there, and LastSpawnPoint returns it
 * with z set to 0.
 */
using UnityEngine;

public class BodgyCheckpoint : MonoBehaviour {
	
	private float spawnX;
	private float spawnY;

	// Use this for initialization
	void Start () {
		
		spawnX = transform.position.x;
		
		spawnY = transform.position.y;
		
	}
	
	void OnTriggerEnter (Collider other) {
		
		if( other.tag == "Respawn") {
			
			
			spawnX = other.transform.position.x;
			
			spawnY = other.transform.position.y;	
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		if ( Input.GetKeyDown("r")) {
			
			transform.position = LastSpawnPoint();
			
		}
		
	}
	
	public Vector3 LastSpawnPoint() {
	
		return new Vector3 ( spawnX, spawnY, 0);
		
	}
	
	
}
