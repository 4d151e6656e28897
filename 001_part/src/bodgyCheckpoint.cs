/*
 * Records the position of the last Respawn-tagged trigger entered, and moves this object back
 * there when R is pressed.
 */
using UnityEngine;

public class bodgyCheckpoint : MonoBehaviour {
	
	/// <summary>
	/// Both start at 0, so pressing R before any checkpoint sends the object to x 0, y 0.
	/// </summary>
	public float spawnX = 0;
	public float spawnY = 0;
	
	public virtual void OnTriggerEnter (Collider other ){
		if (other.tag == "Respawn"){
			spawnX = other.transform.position.x;
			spawnY = other.transform.position.y;
		print(spawnX);
		print(spawnY);
		}
		}
	
	// Update is called once per frame
	public virtual void Update (){
		if (Input.GetKeyDown("r")){
			var pos = transform.position;
			pos.x = spawnX;
			pos.y = spawnY;
			transform.position = pos;
		}
	}

	public virtual void Main (){
	}
}
