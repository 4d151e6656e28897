/*
 * Grows the drop from zero to full size over its first third of a second, then on any collision
 * spawns the splash prefab in its place and destroys itself.
 */
using UnityEngine;

public class WaterDrop : MonoBehaviour {
    public GameObject splash;
    private float scale;
    private float minsize;
    private float maxsize = 1f;
    private float dropAge;

	// Use this for initialization
	void Start () {
        scale = Mathf.Lerp(minsize,maxsize,dropAge);
        transform.localScale = Vector3.one * scale;
    }
	
	// Update is called once per frame
	void Update () {
        // Lerp clamps its t, so scale stays at maxsize once dropAge passes 1.
        dropAge += 3*Time.deltaTime;
        scale = Mathf.Lerp(minsize,maxsize,dropAge);
        transform.localScale = Vector3.one * scale;
    }
    void OnCollisionEnter(Collision collision) {
        Instantiate(splash,transform.position,transform.rotation);
        Destroy(gameObject);
    }
}
