/*
 * Shows the honeycomb counter above the camera after PieceCollected is called. It grows from 0
 * toward full size while its spin winds down from 2000 degrees. Partway through, it advances the
 * sprite clip to the new count, plays the sound and emits particles, then hides once displayTime
 * runs out.
 */
using UnityEngine;

public class HoneycombDisplay : MonoBehaviour {
	
	tk2dAnimatedSprite animatedSprite;
	public int piecesCollected;
	public bool visible;
	
	public Transform camera;
	
	public float displayTime = 3.0f;
	
	private float scale;
	
	private float rotation;
	
	private bool doOnce = true;
	
	void Start () {

		animatedSprite = (tk2dAnimatedSprite)GetComponent("tk2dAnimatedSprite");

		animatedSprite.Play(piecesCollected);
	}
	
	// Update is called once per frame
	void Update () {
		
		if ( visible) {
			
			scale += (1- scale) * 10 * Time.deltaTime;
			
			transform.localScale = new Vector3( scale, scale, scale);
			
			displayTime -= Time.deltaTime;
			renderer.enabled = true;
			
			rotation = Mathf.Lerp(2000, 0, scale);
			
			transform.localEulerAngles = new Vector3( 0, 0, rotation );
			
			// With displayTime reset to 2, this fires about half a second in, and doOnce limits it
			// to one run per collection.
			if ( doOnce && displayTime < 1.5) {
				
				piecesCollected ++;
				animatedSprite.Play(piecesCollected);
				doOnce = false;
				

				GetComponent<AudioSource>().Play();
				
				particleEmitter.Emit();
			}
			
			if ( displayTime <= 0) {
				visible = false;
			}
		}
		
		
		
		else {
			renderer.enabled = false;
		}
		
		transform.position = new Vector3( camera.position.x, camera.position.y + 1, -1);
	}

	public void PieceCollected(){
		scale = 0;
		visible= true;
		displayTime = 2;
		doOnce = true;
		
	}
}
