/*
 * Plays the player's sound effects through one AudioSource found in Start. The jump clip plays on
 * the Jump button; the death, respawn, honey and flap clips play when other scripts call the
 * matching method. Each call swaps the clip, so a new sound cuts off the current one.
 */
using UnityEngine;

public class BodgyAudio : MonoBehaviour {
	
	AudioSource bodgyAudio;
	
	public AudioClip shootSound;
	public AudioClip jumpSound;
	public AudioClip deathSound;
	public AudioClip respawnSound;
	public AudioClip pickupHoney;
	public AudioClip flapSound;

	// Use this for initialization
	void Start () {
		
		bodgyAudio = GetComponent<AudioSource>();
	}
	// Update is called once per frame
	void Update () {

		if (Input.GetButtonDown("Jump")){
			
			bodgyAudio.clip = jumpSound;
			bodgyAudio.Play();
		}
	}
	
	public void DieSound (){
		
		bodgyAudio.clip = deathSound;
		bodgyAudio.Play();
	}
	
	public void RespawnSound (){
		bodgyAudio.clip = respawnSound;
		bodgyAudio.Play();
		
	}
	
	public void PickupHoneyComb(){
		bodgyAudio.clip = pickupHoney;
		bodgyAudio.Play();
	}
	
	public void FlapSound(){
		bodgyAudio.clip = flapSound;
		bodgyAudio.Play();
	}
}
