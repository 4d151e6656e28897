/*
 * Moves this object each frame to half the camera's x and y at depth 10, so it trails behind the
 * camera.
 */
using UnityEngine;

public class backgroundController : MonoBehaviour {
	
	public Transform cam;

	public virtual void CamStartPositions (float xpos , float ypos ){
	}
	
	// Update is called once per frame
	public virtual void Update (){
		transform.position = new Vector3 (cam.position.x / 2 , cam.position.y / 2 , 10);
	}

	public virtual void Main (){
	}
}
