/*
 * Keeps its rigidbody asleep until the object named "bodgyBee" comes within 4 units, then wakes it
 * once with a push of 100 times (startforcex, startforcey). After that, any "enemy" or
 * "enemyDestroyable" it collides with at a relative speed above 2 is destroyed.
 */
using UnityEngine;

public class PhysicsObject : MonoBehaviour
{
    private Transform bodgybee;
    public float startforcex;
    public float startforcey;
		
    private bool hasBeenTriggered;
	
    // Use this for initialization
    void Start () 
    {
        hasBeenTriggered = false;
        transform.rigidbody.Sleep();
		
        bodgybee = GameObject.Find("bodgyBee").transform;
    }
	
    // Update is called once per frame
    void Update () {
		
        float distance = Vector3.Distance(transform.position, bodgybee.position);
		
        // Because of the IsSleeping check, a body woken some other way first is never given the
        // push.
        if (distance < 4f && !hasBeenTriggered && transform.rigidbody.IsSleeping())
        {
            transform.rigidbody.WakeUp();
            hasBeenTriggered = true;
            transform.rigidbody.AddForce(new Vector3(startforcex * 100, startforcey * 100, 0));
        }
    }
	
    private void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "enemy" || collision.gameObject.tag == "enemyDestroyable")
        {
            if (collision.relativeVelocity.magnitude > 2f)
            {
                Destroy(collision.gameObject);
            }
        }
    }
}
