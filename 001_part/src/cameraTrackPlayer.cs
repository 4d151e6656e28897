/*
 * Eases the camera toward the player in x and y each frame.
 */
using UnityEngine;

public class cameraTrackPlayer : MonoBehaviour {
	
	public Transform  player;
	public float  smooth = .1f;
	
	// Update is called once per frame
	public virtual void Update (){
		
		var playerPosX = ( player.transform.position.x - transform.position.x );
		var playerPosY = ( player.transform.position.y - transform.position.y );
		// Each frame covers deltaTime/smooth of the gap: smooth 0.1 at 60 fps closes about 17%.
		transform.Translate (new Vector3(playerPosX / smooth, playerPosY / smooth, 0) * Time.deltaTime);
	}

	public virtual void Main (){
	}
}
