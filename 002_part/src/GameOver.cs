/*
 * Fades the game-over texture's alpha up toward maxTrans for about four seconds, fades it down
 * during the last second, then loads StartScreen once five seconds have passed. Alpha starts at
 * -1, so the texture stays invisible for roughly the first second.
 */
using UnityEngine;

public class GameOver : MonoBehaviour {
	
	private float waitTime;
	
	private float transparency;
	
	public float maxTrans;
	public int minTrans;
	
	GUITexture guiControl;
	
	private bool fade;
	
	
	// Use this for initialization
	void Start () {
	
		guiControl = GetComponent<GUITexture>();
		
		transparency = -1;
		
		fade = true;
		
		waitTime = 5;
		
		// Start overwrites any values set in the Inspector for maxTrans and minTrans.
		maxTrans =0.5f;
		
		minTrans = 0;
	}
	
	// Update is called once per frame
	void Update () {
	
		waitTime -= Time.deltaTime;
		
		if (waitTime < 1 && fade) {
		
			fade = false;
			
		}
		
		if (waitTime < 0) {
			
			Application.LoadLevel("StartScreen");
		}
		
		if(fade) {
			
			FadeIn();
		}
		
		if (!fade) {
			
			FadeOut();
			
		}
		
	}
	
	private void FadeIn() {
		
	
		if ( transparency < maxTrans) {
			
			transparency += Time.deltaTime;
		
		
			guiControl.color = new Color( 0.5f, 0.5f, 0.5f, transparency);
		}
		
	}
	
	private void FadeOut() {
		
		if ( transparency > minTrans ) {
			
			transparency -= Time.deltaTime;
		
		
			guiControl.color = new Color( 0.5f, 0.5f, 0.5f, transparency);
		}
		
	}
}
