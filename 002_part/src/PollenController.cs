/*
 * A pollen projectile that falls under its own downward force, shrinks, and destroys itself when
 * lifespan runs out. Each enemy tagged "enemyDestroyable" it touches is destroyed, and the pollen
 * and its trail grow. The second hit in a chain adds one life, capped at maxLives; the third
 * refills lives to maxLives. Both refresh the GameGui on "lifeGUI".
 */
using UnityEngine;

public class PollenController : MonoBehaviour {
	
	public float lifespan;
	
	public float pollenGravity = 600f;
	
	private tk2dSprite sprite;
	private int chainNumber;
	private float trailSize = 0.09f;
	private TrailRenderer trails;
	private BodgyData bodgyData;
	private GameGui livesGui;
		
	public GameObject hit2;
	public GameObject hit3;
	
	public AudioClip enemyHitSound;
	
	void Awake () {
	
		sprite = this.gameObject.GetComponent<tk2dSprite>();
		sprite.scale = new Vector3(3,3,3);
		trails = this.GetComponent<TrailRenderer>();
		
		bodgyData = GameObject.FindGameObjectWithTag("Player").GetComponent<BodgyData>();
		livesGui = GameObject.Find("lifeGUI").GetComponent<GameGui>();
		
	}
	
	void Start () {
	
	}
	
	void Update () 
	{
		lifespan-=Time.deltaTime;
		
		this.rigidbody.AddForce((new Vector2(0,-1).normalized * pollenGravity *Time.deltaTime));
		// Destroy is deferred to the end of the frame, so the rest of this Update still runs.
		if(lifespan<0)
			Destroy(this.gameObject);
		
		// Starting from scale 3, shrinking 0.1 per second would reach zero after 30 seconds.
		sprite.scale-=new Vector3(0.1f, 0.1f,0.1f) * Time.deltaTime;
		trails.startWidth = trailSize;
	}
	
	
	void OnCollisionEnter(Collision collision)
	{
		
		
		GameObject hittedGameObj = collision.gameObject;
		
		if(hittedGameObj.tag == "enemyDestroyable")
		{
			sprite.scale+=new Vector3(2,2,2);
			chainNumber++;
			Destroy(hittedGameObj);
			
			audio.clip = enemyHitSound;
			
			if(chainNumber == 2)
			{
				GameObject.Instantiate(hit2, transform.position - new Vector3(0,0,3), Quaternion.Euler(0,0,0));
				
				audio.pitch = 1.5f;

				bodgyData.lives++;
				if(bodgyData.lives > bodgyData.maxLives)
				{
					bodgyData.lives = bodgyData.maxLives;
				}
				livesGui.UpdateLives();

			}
			else if(chainNumber == 3)
			{
				GameObject.Instantiate(hit3, transform.position - new Vector3(0,0,3), Quaternion.Euler(0,0,0));
				
				audio.pitch = 2f;
				
				
				bodgyData.lives = bodgyData.maxLives;
				livesGui.UpdateLives();


			}
			
			audio.Play();
			
			// The trail widens by 1.5 times per hit; the new width is applied in the next Update.
			trailSize *= 1.5f;
		}
		
		
	}

}
