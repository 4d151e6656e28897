/*
 * Pins a foreground quad 3 units below the camera at z -3 and scrolls its texture by a tenth of
 * the camera's x travel since Start; e.g. 20 units moved gives an offset of 2.
 */
using UnityEngine;

public class ForegroundController : MonoBehaviour {

	public Transform cam;
	
	private float camStartPosX;
	
	private float offset;
	
	// Use this for initialization
	void Start () {

		transform.position = new Vector3 ( cam.transform.position.x, cam.transform.position.y, 0);
		camStartPosX = cam.transform.position.x;
	}
	
	// Update is called once per frame
	void Update () {
		
		transform.position = new Vector3 ( cam.transform.position.x, cam.transform.position.y - 3, -3);
		
		float camTravelX = cam.transform.position.x - camStartPosX;
		renderer.material.mainTextureOffset = new Vector2(camTravelX / 10, 0);	
	}
	
	
}
