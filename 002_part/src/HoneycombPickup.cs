/*
 * Bobs and slowly spins a honeycomb pickup. When the player touches it, it plays the pickup sound,
 * tells the display a piece was collected and destroys itself. If a poiSphere is set, it also
 * releases the camera from that point of interest and destroys the sphere.
 */
using UnityEngine;

public class HoneycombPickup : MonoBehaviour {
	
	public HoneycombDisplay honeyGUIScript;
	
	public float hoverSpeed;
	private float hover;
	
	public GameObject poiSphere;
	
	private SpringyCamera springyCam;
	
	void Start () {
		springyCam = GameObject.Find("camNode").GetComponent<SpringyCamera>();
	}

	// Update is called once per frame
	void Update () {
		
		hover += hoverSpeed * Time.deltaTime;
		
		transform.position += Vector3.up * Mathf.Sin(hover) /50;
		
		transform.RotateAroundLocal( Vector3.forward, 1* Time.deltaTime);
	}
	
	void OnTriggerEnter (Collider other) {
		
		if(other.tag == "Player") {
			
			GameObject.Find("bodgyBee").GetComponent<BodgyAudio>().PickupHoneyComb();
			
			honeyGUIScript.PieceCollected();
			Destroy (gameObject);
			
			if( poiSphere != null) {
				
				springyCam.releaseFromPOI();
				Destroy (poiSphere);
			}
		}
	}
}
