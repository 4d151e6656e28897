using UnityEngine;

public class comboBonusDisplay : MonoBehaviour {
	
	private float timer  = 1;
	private float scale = 1;
	private float rotate;
	private float randSpin;
	
	// Use this for initialization
	public virtual void Start (){
		randSpin = Random.Range(-50 , 50);
		particleEmitter.Emit ();
	}
	
	// Update is called once per frame
	public virtual void Update (){
		// The pop-up rises and spins at a random rate for about one second, then the shrink branch
		// takes over.
		timer -= Time.deltaTime;
		transform.Translate (Vector3.up * Time.deltaTime);
		if (timer < 0 && scale > 0){
			scale -= Time.deltaTime;
			transform.localScale = new Vector3 (scale , scale , scale);
			// Spin grows as scale drops, since 5 is divided by scale each frame.
			rotate -= 5 / scale;
			transform.rotation = Quaternion.Euler(0 , 0 , rotate);
		}else{
			rotate += randSpin * Time.deltaTime ;
			transform.rotation = Quaternion.Euler(0 , 0 , rotate);
		}
		// The shrink branch lowers scale by 1 per second, so the pop-up is destroyed about a
		// second after it starts shrinking.
		if (scale < 0.01f){
			Destroy (gameObject);
		}
	}

	public virtual void Main (){
	}
}
