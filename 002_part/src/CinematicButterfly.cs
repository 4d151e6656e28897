/*
 * Randomly scales the butterfly to 1 to 1.5 and makes it flutter only within 5 units of the main
 * camera. It moves half a unit per second with a smaller random wobble, and turns a further 0.5
 * each frame while a 0.5-unit ray ahead hits something.
 */
using UnityEngine;

public class CinematicButterfly : MonoBehaviour {
	
	private float scale;
	
	// Use this for initialization
	void Start () {
		scale = Random.Range(1f, 1.5f);
		transform.localScale *= scale;
	
	}
	
	// Update is called once per frame
	void Update () {
	
		Transform nearestTransform = GameObject.Find("Main Camera").transform;
		float distance = Vector3.Distance(nearestTransform.position,transform.position);
		if (distance < 5) {
			
			transform.Translate(Vector3.up * .5f * Time.deltaTime);
			transform.RotateAroundLocal(Vector3.forward, Random.Range(-0.3f, 0.3f));
			
			
			Vector3 fwd = transform.TransformDirection(Vector3.up);
			Debug.DrawRay(transform.position, fwd, Color.green);
			
			if (Physics.Raycast(transform.position, fwd, 0.5f)) {
			
				transform.RotateAroundLocal(Vector3.forward, 0.5f);
		
			}
		
		}
	}
}
