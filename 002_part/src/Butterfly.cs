/*
 * Randomly scales the butterfly to 0.5 to 1 and makes it flutter only while the player object is
 * within 12 units. It moves along its local up at one unit per second with a random wobble, and
 * turns a further 0.5 each frame while a 0.5-unit ray ahead hits something.
 */
using UnityEngine;

public class Butterfly : MonoBehaviour {
	
	private float scale;
	
	// Use this for initialization
	void Start () {
		scale = Random.Range(0.5f, 1);
		transform.localScale *= scale;
		
		
	}
	
	// Update is called once per frame
	void Update () {
		
		Transform nearestTransform = GameObject.Find("bodgyBee").transform;
		float distance = Vector3.Distance(nearestTransform.position,transform.position);
		if (distance < 12) {
			
			transform.Translate(Vector3.up * Time.deltaTime);
			transform.RotateAroundLocal(Vector3.forward, Random.Range(-0.5f, 0.5f));
			
			
			Vector3 fwd = transform.TransformDirection(Vector3.up);
			Debug.DrawRay(transform.position, fwd, Color.green);
			
			if (Physics.Raycast(transform.position, fwd, 0.5f)) {
			
				transform.RotateAroundLocal(Vector3.forward, 0.5f);
		
			}
		
		}
	}
}
