/*
 * Swings this checkpoint about z; on the first Player touch it plays its sound, spawns
 * bonusDisplay half a unit above, emits particles, then the swing slows.
 */
using UnityEngine;

public class checkpoints : MonoBehaviour {
	
	public float rotation;
	public float rotationSpeed = .1f;
	public bool beenHit;
	public GameObject bonusDisplay;
	
	// Update is called once per frame
	public virtual void Update (){
		// Angle is 10*cos(rotation), so it sways between -10 and 10 degrees.
		var slowDown = 10 * Mathf.Cos(rotation);
		var currentRot = transform.localEulerAngles;
		currentRot.z = slowDown;
		transform.localEulerAngles = currentRot;
		rotation += rotationSpeed*Time.deltaTime;
		if (beenHit && (rotationSpeed > 0)){
			// Divided by 1.05 each frame, the speed shrinks toward zero but stays positive.
			rotationSpeed /= 1.05f;
		}
	}
	
	public virtual void OnTriggerEnter (Collider other ){
		if (!beenHit && other.tag == "Player"){
			gameObject.audio.Play();
			Instantiate(bonusDisplay , transform.position + new Vector3 (0 , 0.5f , 0) , Quaternion.Euler(0 , 0 , 0));
			particleEmitter.Emit ();
			beenHit = true;
		}
	}

	public virtual void Main (){
	}
}
