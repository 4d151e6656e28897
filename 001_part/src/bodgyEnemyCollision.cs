/*
 * On touching an enemy or enemyDestroyable trigger, moves this object to the spawn point held by
 * its bodgyCheckpoint.
 */
using UnityEngine;

public class bodgyEnemyCollision : MonoBehaviour {

	
	public virtual void OnTriggerEnter (Collider other ){
		if (other.tag == "enemy" || other.tag == "enemyDestroyable"){
			// Requires a bodgyCheckpoint on this same object; only x and y are replaced, z stays.
			var respawn = (bodgyCheckpoint)GetComponent(typeof(bodgyCheckpoint));
			var pos = transform.position;
			pos.x = respawn.spawnX;
			pos.y = respawn.spawnY;
			transform.position = pos;
		}
		
	}
	
	// Update is called once per frame
	public virtual void Update (){
		
	}

	public virtual void Main (){
	}
}
