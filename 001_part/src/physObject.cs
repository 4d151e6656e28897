/*
 * Destroys any enemy-tagged object that hits this one with relative speed above 2.
 */
using UnityEngine;

public class physObject : MonoBehaviour {
	
	public virtual void OnCollisionEnter (Collision collision ){
		if (collision.gameObject.tag == "enemy"){
			if (collision.relativeVelocity.magnitude > 2){
				Destroy (collision.gameObject);
			}
		}
	}

	public virtual void Main (){
	}
}
