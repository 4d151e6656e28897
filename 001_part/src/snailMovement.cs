/*
 * Walks the snail left or right at speed until dead is set, then spins it 5 degrees per frame;
 * snailColliders or physObjects triggers, or one named boulder, turn it round.
 */
using UnityEngine;

public class snailMovement : MonoBehaviour {
	
	public bool direction;
	public float speed;
	public bool dead;
	
	// Update is called once per frame
	public virtual void Update (){
		if (dead == false){
			if (direction){
				transform.Translate (Vector3.right * speed * Time.deltaTime);
			}
			if (direction == false){
				transform.Translate (Vector3.left * speed * Time.deltaTime);
			}
		}else{
			transform.Rotate(0 , 0 , 5);
		}
	}
	
	public virtual void OnTriggerEnter (Collider other ){
		if (other.tag == "snailColliders" || other.tag == "physObjects" || other.name == "boulder"){
			// Flipped before choosing the clip, so true plays snailRight for the new heading.
			direction = !direction;
			if (direction){
				((tk2dAnimatedSprite)GetComponent("tk2dAnimatedSprite")).Play("snailRight");
			}else{
				((tk2dAnimatedSprite)GetComponent("tk2dAnimatedSprite")).Play("snailLeft");
			}
		}
	}
	
	public virtual void OnCollisionEnter (Collision collision ){
	}

	public virtual void Main (){
	}
}
