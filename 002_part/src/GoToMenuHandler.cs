/*
 * Loads the StartScreen scene while Escape is held or when space or return is pressed.
 */
using UnityEngine;

public class GoToMenuHandler : MonoBehaviour {
	
	void Start () {
	
	}
	
	void Update ()
	{
		if( Input.GetKey( KeyCode.Escape ) || Input.GetKeyDown( "space" ) || Input.GetKeyDown( "return" ) )
		{
			Application.LoadLevel( "StartScreen" );
		}
	}
}
