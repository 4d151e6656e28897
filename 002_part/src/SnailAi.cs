/*
 * Walks a snail back and forth along speed, reversing at walls, at ledges and at triggers named
 * "snailStopper". Each frame it first casts forward on layers 8 and 11, pushing objects tagged
 * "physObjects", then casts down from its leading edge on layer 8. It turns around when no ground
 * lies within 1 unit.
 */
using UnityEngine;

public class SnailAi : MonoBehaviour {
	
	public Vector3 speed = new Vector3(1,0,0);
	private tk2dAnimatedSprite animatedSprite;
	
	
	public float physObjectInfluence;
	
	void Start () {
	
		animatedSprite = (tk2dAnimatedSprite) GetComponent("tk2dAnimatedSprite");
		
	}
	
	void Update ()
	{
		RaycastHit hit;

		Vector3 pos = gameObject.transform.position;
		float snailSize  = 0.8f;
		bool directionHasChanged = false;
		
		// Check for wall
		if( Physics.Raycast( pos, speed.normalized, out hit, 1f, 1<<8 | 1<<11) && hit.distance < snailSize/2f)
		{
			if(hit.transform.tag == "physObjects")
			{
				hit.transform.rigidbody.AddForce( speed * physObjectInfluence );
			}

			speed *= -1;
			directionHasChanged = true;
		}	
		
		// Check for ground, change direction if none.
		if( !Physics.Raycast( pos + speed * (snailSize/2f), Vector3.up * -1, out hit, 100f, 1<<8) || hit.distance > 1f )
		{
			// This ground probe uses speed after any wall reversal, so a wall and a missing ledge
			// in the same frame flip it twice and cancel out.
			directionHasChanged = true;
			speed *= -1;
		}
		
		gameObject.transform.position += speed * Time.deltaTime;
		
		// The sprite is replayed only on a frame where the direction flag was set and speed is
		// nearly pure horizontal.
		if(Vector3.Dot(speed, Vector3.right) > 0.95f && directionHasChanged)
		{
			animatedSprite.Play("snailRight");
		}
		else if(Vector3.Dot(speed, Vector3.left) > 0.95f && directionHasChanged)
		{			
			animatedSprite.Play("snailLeft");
		}
	}
	
	void OnTriggerEnter(Collider other)
	{

		
	    if(other.name == "snailStopper")
		{
			speed*=-1;
			animatedSprite.Play(speed.x > 0 ? "snailRight" : "snailLeft");
		}
		
	}
	
}
