/*
 * Plays the death tumble on the visuals object. While dead is set, it spins at a random rate and
 * moves along the parent's up axis with a random sideways drift. Speed drops by 10 per second, so
 * it rises and then falls. Reset restores the start position, the parent rotation and fresh random
 * values.
 */
using UnityEngine;

public class BodgyDeathAnimation : MonoBehaviour {

	private float spin;
	public bool dead;
	public Vector3 startpos;
	private Vector3 sideMove;
	public Vector3 moveDirection;
	public float moveSpeed;
	
	
	// Use this for initialization
	void Start () {
		
		moveSpeed = 3.0f;
		
		startpos = transform.localPosition;
			
		dead = false;
		
		spin = Random.Range(-10.0f, 10.0f);
		// Pushes the rate away from zero into 5 to 15 either way, e.g. 3 becomes 8 and -3 becomes
		// -8.
		if (spin < 0) spin -= 5;
		if (spin > 0) spin += 5;
		
		sideMove = new Vector3( Random.Range(2.0f, -2.0f), 0, 0);
		
	}
	
	// Update is called once per frame
	void Update () {

		if (dead) {
			
			Animate();
		}
		
		
	}
	
	void Animate(){
		
		Vector3 moveDirection = transform.parent.transform.up * moveSpeed + sideMove;
		
		transform.RotateAroundLocal(Vector3.forward, spin* Time.deltaTime);
		
		transform.localPosition +=  moveDirection * Time.deltaTime;
		
		moveSpeed -= 10 * Time.deltaTime;
		
	}
	
	public void Reset(){
		
		if ( dead) {
			
			
			Debug.Log("respawn");
			
			moveSpeed = 3.0f;
			
			
			
			spin = Random.Range(-10.0f, 10.0f);
			if (spin < 0) spin -= 5;
			if (spin > 0) spin += 5;
			
			sideMove = new Vector3( Random.Range(2.0f, -2.0f), 0, 0);
			
			
			
			Quaternion oldRot =  transform.parent.transform.rotation;
			
			transform.localPosition = startpos;
			transform.rotation = oldRot;
			
			dead = false;
		}
	}
}
