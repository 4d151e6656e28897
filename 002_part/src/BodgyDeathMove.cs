/*
 * Runs the death countdown started by BodgyCollision. While dead, it keeps control from the player
 * and fades the screen out during the last second of deathTimer. When the timer reaches zero, it
 * fades back in, calls Respawn and returns control.
 */
using UnityEngine;

public class BodgyDeathMove : MonoBehaviour {
	
	public bool dead;
	
	private Vector3 move;
	
	private ScreenFade fader;
	
	public float deathTimer;
	
	private GameObject bodgyVisuals;
	
	private BodgyCollision collscript;
	
	private PlayerController controller;
	
	// Use this for initialization
	void Start () {
		
		controller = GetComponent<PlayerController>();
		
		collscript = GetComponent<BodgyCollision>();
		
		bodgyVisuals =  GameObject.Find("visuals");
		
		fader = GameObject.Find ("ScreenFader").GetComponent<ScreenFade>();

		dead = false;
		
		move = new Vector3( Random.Range(-1.0f, 1.0f), 3.0f, 0);

		
	}
	
	// Update is called once per frame
	void Update () {
		
		if( dead) {
			
			controller.TakeControlFromPlayer();
		}
		
		if ( deathTimer > 0.0f) {
			
			if ( deathTimer < 1.0f) {
				
				fader.FadeOut();
			}
			
			deathTimer -= Time.deltaTime;
			
			
		}
		
		// dead is cleared before Respawn, so this branch runs once per death even though
		// deathTimer stays at or below zero.
		if( deathTimer <= 0.0f && dead == true) {
			
			fader.FadeIn();
			dead = false;
			
			collscript.Respawn();
			
			
			controller.GiveControlToPlayer();
		}
		
	}
	
	void FrameEvent() {
		
		Debug.Log("h");
	}
}
