/*
 * One probe ray placed relative to the player: origin is an offset from the player position, and
 * destination is a direction whose length is the ray's reach. findWall casts once per
 * resetForCalculation and caches the hit distance, which is NaN before any hit. It also records
 * whether the hit surface is axis-aligned and so stickable.
 */
using UnityEngine;

public class BodgyRay {
	private Vector2 localOrigin;
	private Vector2 localDestination;
	private GameObject player;
	private string rayTag;
	private bool drawLines;
	private float lastCalculatedDistance;
	private bool calculate;
	private bool foundWallIsStickable;
	
	public
	BodgyRay(Vector2 origin, Vector2 destination, GameObject playerObject, string tag){
		localOrigin = origin;
		localDestination = destination;
		player = playerObject;
		rayTag = tag;
		drawLines = false;
		
		resetForCalculation();
	}
	
	public
	void resetForCalculation(){
		lastCalculatedDistance = float.NaN;
		calculate = true;
		foundWallIsStickable = false;
	}
	
	public
	void debugRays(bool debug){
		drawLines = debug;
	}
	
	private
	void debugDraw(Vector3 globalOrigin, Vector3 globalDestination, bool foundWall){
		Color rayColor = Color.red;
		if (foundWall && foundWallIsStickable) {
			rayColor = Color.green;
		}
		if (foundWall && !foundWallIsStickable) {
			rayColor = Color.gray;
		}
		Debug.DrawRay(globalOrigin, globalDestination, rayColor);
	}
	
	public
	float findWall(){
		// Only the first call after a reset casts; later calls return the cached distance, so a
		// reset is needed before the ray sees new movement.
		if (calculate){
			calculateHitDistance();
			calculate = false;
		}
		return lastCalculatedDistance;
	}

	public
	bool wallCanBeSticked(){
		return foundWallIsStickable;
	}
	
	private
	void calculateHitDistance(){
		Vector3 playerPos = player.transform.position;
		Vector3 globalOrigin = new Vector3(playerPos.x+localOrigin.x, playerPos.y+localOrigin.y, 0);
		Vector3 globalDestination = new Vector3(localDestination.x, localDestination.y, 0);
		RaycastHit hit;
		bool foundWall = false;
		float hitDistance = float.NaN;
		if (Physics.Raycast(globalOrigin, globalDestination.normalized, out hit, globalDestination.magnitude, 256) ) {
			foundWall = true;
			hitDistance = hit.distance;
			lastCalculatedDistance = hitDistance;
			// A normal with both x and y nonzero means a sloped surface, which is not stickable;
			// e.g. normal (0,1) sticks and (0.7,0.7) does not.
			if (hit.normal.x != 0 && hit.normal.y != 0) {
				foundWallIsStickable = false;
			}
			else {
				foundWallIsStickable = true;
			}
		}
		if (drawLines) {
			debugDraw(globalOrigin, globalDestination.normalized, foundWall);
		}
	}
	
	public
	Vector2 positiveDirection(){
		return ((new Vector3(localDestination.x, localDestination.y, 0)).normalized);
	}

	public 
	string getTag(){
	    return rayTag;
	}
}
