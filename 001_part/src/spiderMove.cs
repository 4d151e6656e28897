/*
 * Moves the spider down or up at speed, switching to down on a trigger named spiderGoDown and up
 * on spiderGoUp.
 */
using UnityEngine;

public class spiderMove : MonoBehaviour {
	
	/// <summary>
	/// False, the default, means moving up.
	/// </summary>
	public bool direction;
	public float speed;
	
	// Update is called once per frame
	public virtual void Update (){
		if (direction == true){
			transform.Translate (Vector3.down * speed * Time.deltaTime);
		}
		if (direction == false){
			transform.Translate (Vector3.up * speed * Time.deltaTime);
		}
	}
	
	public virtual void OnTriggerEnter (Collider other ){
		if (other.name == "spiderGoDown"){
			direction = true;
		}if (other.name == "spiderGoUp"){
			direction = false;
		}
	}

	public virtual void Main (){
	}
}
