/*
 * Drives a pollen projectile: it falls under a steady downward force, shrinks, and is destroyed
 * when lifespan runs out; each enemyDestroyable it hits is destroyed, its sprite and trail grow,
 * and the hit sound rises in pitch as the chain grows.
 */
using UnityEngine;

public class pollenController : MonoBehaviour {
	
	public float lifespan;
	private int chainNumber;
	public GameObject hit2;
	public GameObject hit3;
	public AudioClip enemyHitSound;
	public float pollenGravity = 600;
	private float trailSize = 0.09f;
	
	// Awake is called when the script instance is being loaded.
	public virtual void Awake (){
		var sprite = (tk2dSprite)gameObject.GetComponent("tk2dSprite");
		sprite.scale = new Vector3 (3,3,3);
	}
	
	// Update is called once per frame
	public virtual void Update (){
		lifespan -= Time.deltaTime;
		// Force is pollenGravity times deltaTime, so 600 at 60 fps adds 10 downward each frame.
		rigidbody.AddForce(new Vector2(0,-1).normalized*pollenGravity*Time.deltaTime);
		if (lifespan < 0){
			Destroy (gameObject);
		}
		var sprite = (tk2dSprite)gameObject.GetComponent("tk2dSprite");
		sprite.scale = sprite.scale - (new Vector3(0.1f,0.1f,0.1f)*Time.deltaTime);
		var trail = (TrailRenderer)GetComponent(typeof(TrailRenderer));
		trail.startWidth = trailSize;
	}
	
	public virtual void OnCollisionEnter (Collision collision ){
		var otherThing = collision.gameObject;
		if (otherThing.tag == "enemyDestroyable"){
			var sprite = (tk2dSprite)gameObject.GetComponent("tk2dSprite");
			sprite.scale = sprite.scale + new Vector3(2,2,2);
			chainNumber++;
			Destroy (otherThing , 0);
			audio.clip = enemyHitSound;
			// Second hit spawns hit2 at pitch 1.5, third spawns hit3 at pitch 2; later hits keep
			// pitch 2.
			if (chainNumber == 2){
				print(chainNumber + "hit combo!");
				Instantiate(hit2 , transform.position - new Vector3(0 , 0 , 3) , Quaternion.Euler(0 , 0 , 0));
				audio.pitch = 1.5f;
			}
			if (chainNumber == 3){ 
				Instantiate(hit3 , transform.position - new Vector3(0 , 0 , 3) , Quaternion.Euler(0 , 0 , 0));
				audio.pitch = 2;
			}
			audio.Play ();
			// Update applies this as the trail's start width: 0.09, then 0.135, then 0.2025.
			trailSize *= 1.5f;
		}
	}

	public virtual void Main (){
	}
}
