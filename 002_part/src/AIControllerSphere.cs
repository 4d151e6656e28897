using UnityEngine;

/// <summary>
/// Keeps the AI activation sphere centred on the camera at depth zero.
/// </summary>
public class AIControllerSphere : MonoBehaviour {

	private GameObject camera;

	// Use this for initialization
	void Start () {
	    camera = GameObject.FindGameObjectWithTag("MainCamera");
	}
	
	// Update is called once per frame
	void Update () {
	    Vector3 camPos = camera.transform.position;
		transform.position = new Vector3(camPos.x, camPos.y, 0);
	}
}
