/*
 * Plays tk2d animation clip 0 when the right key goes down and clip 2 when left goes down, logging
 * each choice.
 */
using UnityEngine;

public class bodgyAnimController : MonoBehaviour {
	
	
	// Update is called once per frame
	public virtual void Update (){
		// keyDown is reset every frame, so it only matters when right and left go down in the same
		// frame, and then right wins.
		var keyDown = false;
		var animSprite = (tk2dAnimatedSprite)GetComponent("tk2dAnimatedSprite");
		if (Input.GetKeyDown("right") && keyDown == false){
			animSprite.Play(0);
			print("turnRight");
			keyDown = true;
		}
		if (Input.GetKeyDown("left") && keyDown == false){
			animSprite.Play(2);
			print("turnLeft");
			keyDown = true;
		}	
		print(keyDown);
	}

	public virtual void Main (){
	}
}
