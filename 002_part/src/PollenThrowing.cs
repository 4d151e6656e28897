/*
 * On each Fire1 press while pollenQuantity is above zero, spawns a pollen object just off the body
 * and spends one pollen. The shot is pushed with a force along a direction between away-from-belly
 * and facing.
 */
using UnityEngine;

public class PollenThrowing : MonoBehaviour {
	
	public int pollenQuantity;
	public GameObject pollen;
	private PlayerController controller;
	
	// Use this for initialization
	void Start () 
	{
		controller = gameObject.GetComponent<PlayerController>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Input.GetButtonDown("Fire1") && pollenQuantity>0)
		{
			//direzione creazione
			Vector3 directionFacing = new Vector3(controller.FacingDirection().x, controller.FacingDirection().y, 0);
			Vector3 directionBelly = new Vector3(controller.BellyDirection().x, controller.BellyDirection().y, 0) * -1;
			
			// Turns the away-from-belly vector at most 30 degrees toward facing. With belly down
			// (0,-1) and facing right (1,0), the result is about (0.5, 0.87), up and forward.
			Vector3 finalVector = Vector3.RotateTowards(directionBelly, directionFacing, Mathf.Deg2Rad * 30, 1);
			finalVector.Normalize();
			
			Debug.Log (finalVector);
			
			GameObject shot = (GameObject)Instantiate(pollen,new Vector3(transform.position.x + 0.1f * finalVector.x, transform.position.y + 0.1f * finalVector.y,transform.position.z), transform.rotation);
			
			float forceScalarMultiplier = 800f + 160f * Vector2.Dot(controller.FacingDirection(), controller.speedWalking);
			
			forceScalarMultiplier = 800f;
			shot.rigidbody.AddForce(new Vector3(forceScalarMultiplier * finalVector.x, forceScalarMultiplier * finalVector.y, 0));
			
			pollenQuantity--;
		}
	}
}
