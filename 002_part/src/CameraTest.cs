using UnityEngine;

/// <summary>
/// Eases the camera toward camnode by 1/camsmooth of the gap each frame; camsmooth must not be
/// zero.
/// </summary>
public class CameraTest : MonoBehaviour {

	public Transform camnode;
	public float camsmooth;

	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		float camx = ((camnode.position.x - transform.position.x) / camsmooth );
		// Vertical follow is slightly quicker than horizontal because the divisor is 0.8 times
		// smaller.
		float camy = ((camnode.position.y - transform.position.y) / (camsmooth*0.8f) );
		
		transform.Translate( camx, camy, 0 );
		
	}
}
