/*
 * Periodically launches a copy of the projectile rigidbody upward with a random sideways speed,
 * and squashes the model vertically. Both happen only on frames its AIController allows.
 */
using UnityEngine;

public class Mushroom : MonoBehaviour {
	
	public float wobbleSpeed;
	private float wobble;
	public float shootDelay;
	private float shootDelayOffset;
	private float shootTimer;
	
	public Rigidbody projectile;

	private AIController aiController;
	
	// Use this for initialization
	void Start () 
	{
		shootTimer = shootDelay;
		// The offset lies in [-shootDelay, shootDelay], so the first shot comes anywhere from 0 to
		// 2×shootDelay seconds in and mushrooms fire out of step. Later shots use plain
		// shootDelay.
		shootDelayOffset = Random.Range(-shootDelay, shootDelay);

		shootTimer += shootDelayOffset;

		aiController = GetComponent<AIController>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (!aiController.ShouldUpdate()) return;
	
		shootTimer -= Time.deltaTime;
		if (shootTimer < 0) 
		{
			Shoot();
			shootTimer = shootDelay;
			this.audio.Play();
		}
		
		wobble += wobbleSpeed*Time.deltaTime;
		// Height scale swings between 0.8 and 1.0.
		transform.localScale = new Vector3(1f, 0.9f + 0.1f*Mathf.Sin(wobble), 1f);
	
	}
	
	void Shoot()
	{
		Rigidbody spit = Instantiate(projectile, transform.position + Vector3.up/1.5f, transform.rotation) as Rigidbody;
		spit.velocity = new Vector3(Random.Range(-2.0f, 2.0f), 5.0f, 0.0f);
		
	}
}
