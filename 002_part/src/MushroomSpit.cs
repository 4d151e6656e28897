using UnityEngine;

public class MushroomSpit : MonoBehaviour {
	
	private float wobble;
	public float wobblespeed;
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		wobble+= wobblespeed*Time.deltaTime;
		// Scales uniformly in X and Y between 0.7 and 1.1.
		transform.localScale = new Vector3(0.9f + 0.2f * Mathf.Sin(wobble), 0.9f + 0.2f * Mathf.Sin(wobble), 1.0f);
	}
	
	/// <summary>
	/// Any collision at all removes the spit.
	/// </summary>
	private void OnCollisionEnter(Collision collision)
	{
		Destroy(gameObject);
	}
}
