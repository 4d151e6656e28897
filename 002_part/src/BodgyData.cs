/*
 * Holds the player's tunable settings and lives for other scripts to read; e.g. stickingThreshold
 * caps the wall offset for landing, and lives is decremented on enemy hits.
 */
using UnityEngine;

public class BodgyData : MonoBehaviour {

	public float stickingThreshold = 0.2f;
	
	public enum Direction { Horizontal, Vertical };
	
	public enum RotateDirection { Belly, Top, UpsideDown, None };
	
	public float mass = 0.03f;
	
	public float maxWalkingSpeed = 3.5f;
	public float maxFallingSpeed = 8f;
	public float maxGlidingSpeed = 5.3f;
	
	public float walkingSpeedSmoothing = 0.02f;
	
	public float jumpForce = 70f;
	public float glideForce = 0.8f;
	
	public int lives = 8;
	public int maxLives = 8;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	}
}
