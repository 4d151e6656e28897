/*
 * Spawns a waterDrop prefab at this transform once per second, after a random first delay.
 */
using UnityEngine;

public class WaterSpawner : MonoBehaviour {
    private float dropTime;
    public float dropPhase;
    public GameObject waterDrop;

	// Use this for initialization
	void Start () {
        dropPhase = Random.Range(-1f,1f);
        // dropPhase in [-1,1] gives a first delay of 0 to 2 seconds; for example, 0.25 gives 0.75
        // seconds.
        dropTime = 1f-dropPhase;
    }
	
	// Update is called once per frame
	void Update () {
        dropTime -= Time.deltaTime;
        if (dropTime < 0) {
            dropTime = 1f;
            Instantiate(waterDrop,transform.position,transform.rotation);    
        }
        
	}
    void OnDrawGizmos() {
        Gizmos.DrawIcon(transform.position,"waterDrop.png");
    }
}
