/*
 * Plays the flap sound on every tk2d animation event from this sprite. Start registers
 * AnimationEventDelegate, which forwards each event to the player's BodgyAudio.
 */
using UnityEngine;

public class BodgyWingFlap : MonoBehaviour {
	
	private BodgyAudio bodgyaudio;
	// Use this for initialization
	void Start () {
	
		tk2dAnimatedSprite animatedsprite = gameObject.GetComponent<tk2dAnimatedSprite>();
		animatedsprite.animationEventDelegate = AnimationEventDelegate;
		
		bodgyaudio = GameObject.Find ("bodgyBee").GetComponent<BodgyAudio>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void AnimationEventDelegate(tk2dAnimatedSprite sprite, tk2dSpriteAnimationClip clip, tk2dSpriteAnimationFrame frame, int framenum)
	{ 
		bodgyaudio.FlapSound();
	}
}
