/*
 * Each frame pins this text mesh 50 pixels in from the top-left corner, one unit in front of
 * screenPos, and shows the player's current PollenThrowing.pollenQuantity as "POLLEN: n".
 */
using UnityEngine;

public class PollenDisplay : MonoBehaviour {
	
	public Camera screenPos;
	public GameObject bodgyRef;

	// Use this for initialization
	void Start () 
	{
		bodgyRef = GameObject.FindGameObjectWithTag("Player");
			
	}
	
	// Update is called once per frame
	void Update () 
	{
		int pollenquantity = bodgyRef.GetComponent<PollenThrowing> ().pollenQuantity;
		transform.position = screenPos.ScreenToWorldPoint (new Vector3 (50, screenPos.pixelHeight - 50, 1));
		tk2dTextMesh textMesh = gameObject.GetComponent<tk2dTextMesh>();
        textMesh.text = "POLLEN: " + pollenquantity;
        textMesh.Commit();
	}
}
