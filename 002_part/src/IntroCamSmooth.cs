using UnityEngine;

public class IntroCamSmooth : MonoBehaviour {
	
	private Transform camnode;

	// Use this for initialization
	void Start () 
	{
		camnode = GameObject.Find("camsmoother").GetComponent<Transform>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		float diffX = camnode.position.x - transform.position.x;
		float diffY = camnode.position.y - transform.position.y;
		
		Vector3 vecdiff = new Vector3(diffX, diffY, 0);
		
		// Moves 3 times the remaining gap per second, easing toward the node; assumes no rotation,
		// since Translate is in local space.
		transform.Translate(vecdiff * 3 * Time.deltaTime);
		transform.rotation = camnode.rotation;
	
	}
}
