using UnityEngine;

/// <summary>
/// Ends the level when the player enters the trigger.
/// </summary>
public class HoneyGate : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnTriggerEnter (Collider other) {
		
		if ( other.tag == "Player") {
			
			Application.LoadLevel("EndScreen");	
		} 
	}
}
