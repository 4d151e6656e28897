/*
 * Gates AI updates by camera proximity: staying inside a trigger tagged aiControllerSphere turns
 * ShouldUpdate on, and leaving one tagged aiHugeControllerSphere turns it off again after
 * activation, unless moveOverride keeps it on from Start.
 */
using UnityEngine;

public class AIController : MonoBehaviour {

	private bool shouldUpdate;
	private bool hasBeenActivated;
	public bool moveOverride;
	
	// Use this for initialization
	void Start () {

	    if(moveOverride) {
			shouldUpdate = true;
			hasBeenActivated = true;
		}
		else {
			shouldUpdate = false;
			hasBeenActivated = false;
		}
	}

	void OnTriggerStay(Collider collider){
        if (collider.tag == "aiControllerSphere"){
            shouldUpdate = true;
			hasBeenActivated = true;
		}
	}

    void OnTriggerExit(Collider collider){
        if (collider.tag == "aiHugeControllerSphere" && hasBeenActivated && !moveOverride) {
			shouldUpdate = false;
		}
	}

	public bool ShouldUpdate(){
        return shouldUpdate;
    }
}
