using UnityEngine;

public class SnailThrob : MonoBehaviour {
    private float throbPhase = 0;
    private float throb = 0;
    public float throbSpeed = 1;
 
	// Use this for initialization
	void Start () {}
	
	// Update is called once per frame
	void Update () {
        throbPhase+=throbSpeed*Time.deltaTime;
        throb= Mathf.Sin(throbPhase);
        // Adding sin each frame makes scale swing between its start size and start plus
        // 2/throbSpeed.
        transform.localScale += new Vector3(throb,throb,throb)*Time.deltaTime;
    }
}
