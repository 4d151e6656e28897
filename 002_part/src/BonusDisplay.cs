/*
 * Animates a short-lived bonus popup that drifts up and turns at a random rate. Once lifeSpan runs
 * out, it also spins fast and shrinks, destroying itself when scale drops below zero, e.g. about
 * 0.2 seconds later at scaleSpeed 5.
 */
using UnityEngine;

public class BonusDisplay : MonoBehaviour {

	public float lifeSpan = 1;
	public float rotationSpeed = 2000;
	public float scaleSpeed = 5;
	
	private float randomRotate;
	private float scale =1;
	
	// Use this for initialization
	void Start () {
	
		randomRotate = Random.Range (-100, 100);
	}
	
	// Update is called once per frame
	void Update () {
	
		lifeSpan -= Time.deltaTime;
		
		if ( lifeSpan < 0) {
			transform.Rotate(Vector3.forward * rotationSpeed * Time.deltaTime);
			
			scale -= scaleSpeed * Time.deltaTime;
			
			transform.localScale = new Vector3(scale, scale, scale);
			
			if( scale < 0) {
				
				Destroy(gameObject);
			}
		}
		
		transform.Translate( 0.0f, 1.0f * Time.deltaTime, 0.0f);
		
		transform.Rotate(Vector3.forward * randomRotate * Time.deltaTime);
		
	}
}
