using UnityEngine;

/// <summary>
/// Shows the pollen count from the Player-tagged object as an on-screen button.
/// </summary>
public class GUITest :  MonoBehaviour {
	
	PollenThrowing throwing;
	// Use this for initialization
	void Start () {
		throwing = GameObject.FindGameObjectWithTag("Player").GetComponent<PollenThrowing>();
	}

	// OnGUI is called for drawing and handling GUI events
	void OnGUI () {
		
		int pollenAmount = throwing.pollenQuantity;
		
		
		if(GUI.Button(new Rect(10,10,100,50), pollenAmount.ToString()))
        {
            print("you clicked the icon");
        }
        
        if(GUI.Button(new Rect(10,70,100,20), "This is text"))
        {
            print("you clicked the text button");
        }
		
	}
}
