using UnityEngine;

public class PollenFlower : MonoBehaviour
{
	private float wobble;
	public bool canBeUsed = true;
	public float wobbleSpeed=5;
	public GameObject bonusDisplay;
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	void OnTriggerEnter(Collider other)
	{
		//se non viene usato + aggiorno pollen di bodgy
		if(canBeUsed && other.name == "bodgyBee")
		{
			Instantiate(bonusDisplay, transform.position + new Vector3(0, 0.5f, 0), transform.rotation);
			other.GetComponent<PollenThrowing>().pollenQuantity+=5;
			particleEmitter.localVelocity = new Vector3(0, 0.2f, 0);
			particleEmitter.rndVelocity = new Vector3(0, 0.2f, 0);
			particleEmitter.Emit (50);
			particleEmitter.emit = false;
			canBeUsed=false;
			audio.Play();
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
}
