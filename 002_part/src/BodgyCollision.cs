/*
 * Handles the player's trigger contacts. Enemy hits cost a life and start the death sequence in
 * BodgyDeathMove and BodgyDeathAnimation, and point-of-interest triggers steer or release the
 * springy camera. Respawn, called by BodgyDeathMove when its timer runs out, restores the player
 * at the last checkpoint. Sibling components and named scene objects are looked up once in Start.
 */
using UnityEngine;

public class BodgyCollision : MonoBehaviour {
	
	SpringyCamera springyCam;
	
	private BodgyCheckpoint checkpointScript;
	
	private PlayerController controller;
	
	private GameGui gui;
	
	private BodgyDeathMove moveDeath;
	
	private BodgyDeathAnimation deathAnimator;
	
	private bool alive;
	
	// Use this for initialization
	void Start () {
	
		springyCam = GameObject.Find("camNode").GetComponent<SpringyCamera>();
		checkpointScript = GetComponent<BodgyCheckpoint>();
		
		controller = GetComponent<PlayerController>();
		gui = GameObject.Find("lifeGUI").GetComponent<GameGui>();
		
		moveDeath = GetComponent<BodgyDeathMove>();
		
		alive = true;
		deathAnimator =  GameObject.Find("visuals").GetComponent<BodgyDeathAnimation>();
	
	}
	
	void OnTriggerEnter(Collider other) {

		if(other.tag == "enemy" || other.tag == "enemyDestroyable" && alive == true){
			
			// Hits while the player has no control, such as during the death sequence or a camera
			// move to a point of interest, are ignored, so one death is not counted twice.
			if (!controller.IsControlledByPlayer()) {
				return;
			}
			
			// Lives stop decreasing at -1, and Respawn loads GameOver when lives are below 0. With
			// 8 lives, the ninth hit ends the game.
			if ( controller.data.lives > -1) {
				controller.data.lives--;
				gui.UpdateLives();
			}
			
			moveDeath.dead = true;
			moveDeath.deathTimer = 2;
			
			deathAnimator.dead = true;
			
			GetComponent<BodgyAudio>().DieSound();
			
			controller.runNormalAnimation();
		}
		
		
		if( other.tag == "pointOfInterest") {
			
			springyCam.directToPOI(other.transform);
		}
		
	}
	
	public void Respawn() {

		transform.position = checkpointScript.LastSpawnPoint();
		
		deathAnimator.Reset();
		
		controller.ResetBodgyOrientation();
		controller.SetToFloor();
		
		springyCam.cutToBodgy();

		GetComponent<BodgyAudio>().RespawnSound();
		
		BodgyData data = GameObject.Find("bodgyBee").GetComponent<BodgyData>();
		
		if ( data.lives < 0){
			Application.LoadLevel("GameOver");	
		} 
	}

	void OnTriggerStay(Collider other) {
		
		if(other.tag == "pointOfInterestInDistance" && controller.IsWalking() ){
			
			Transform theTransform = other.transform;
			
			controller.TakeControlFromPlayer();
			
			Destroy(other);
			
			springyCam.moveToPOI(theTransform.transform);
			
		
		}
	}
	
	void OnTriggerExit(Collider other){
		
		if (other.tag == "pointOfInterest") {
			
			springyCam.releaseFromPOI();
		}
		
	}
	
}
