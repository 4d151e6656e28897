/*
 * When popInterval has elapsed and the object named bodgyBee is within 4 units, the worm sprays
 * dirt from a child particle emitter, plays its audio and starts one sine-driven bob.
 */
using UnityEngine;

public class Worm : MonoBehaviour {
    public float popInterval;
    private float popTimer;
    private int popNumber;
    private float pop;
    private bool move;
    public float popSpeed;
    public float popHeight;
    
    private bool dirtSpray;
    
    // Use this for initialization
	void Start () {
        move = false;
        popHeight += popSpeed/2;
        dirtSpray = false;
	}
	
	// Update is called once per frame
	void Update () {
	  Transform bee = GameObject.Find("bodgyBee").transform;
        float bDist = Vector3.Distance(bee.position,transform.position);
        popTimer += Time.deltaTime;
        // The timer resets only on a pop, so once the interval has passed the worm pops as soon as
        // the bee comes within range.
        if ((popTimer > popInterval)&&(bDist<4f)) {
            Pop();
            popTimer =0; 
        }
        if(move) {
            Move();
        }
	}
    void Pop() {
        popNumber++;
        Debug.Log("wormpop"+popNumber);
        DirtSpray();
        PlaySound();
        move = true;
    }
    void Move() {
        pop += popSpeed * Time.deltaTime;
        // Sine is positive for the first half of the period and negative for the second, so the
        // worm rises and then sinks back.
        transform.Translate(Vector3.up * popHeight*Mathf.Sin(pop)* Time.deltaTime);
        if (pop > Mathf.PI*2){
            pop = 0;
            move = false;
            }
    }
    void DirtSpray() {
        Debug.Log("spray");
        ParticleEmitter dirts = gameObject.GetComponentInChildren<ParticleEmitter>();
        dirts.Emit();
    }
    void PlaySound() {
        GetComponent<AudioSource>().Play();
    }
}
