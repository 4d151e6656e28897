/*
 * Follows the camera at z+20 and scrolls the texture by camera position over -(10+distance); e.g.
 * distance 10 shifts the offset by 1/20 of camera travel.
 */
using UnityEngine;

public class BackgroundDisplay : MonoBehaviour {
	public float distance;

	public Transform camera;
	// Use this for initialization
	void Start () {
		camera = GameObject.Find("Main Camera").transform;
	}
	
	// Update is called once per frame
	void Update () {
		
		Vector2 camBackgroundPos = new Vector2 (camera.position.x, camera.position.y);
		Vector3 newPosition = new Vector3 (camera.position.x, camera.position.y, camera.position.z+20);
		renderer.material.mainTextureOffset = camBackgroundPos / -(10+distance);
		transform.position = newPosition;
	}
}
