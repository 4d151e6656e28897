/*
 * Draws a heart icon and a lives-count image centred at the top of the screen. Start caches the
 * BodgyData on the object tagged "Player" and picks the first image. After that the image changes
 * only when another script calls UpdateLives after it alters the lives count.
 */
using UnityEngine;

public class GameGui : MonoBehaviour {

	public Texture2D heartTexture;
	public Texture2D zeroLivesTexture;
	public Texture2D oneLifeTexture;
	public Texture2D twoLivesTexture;
	public Texture2D threeLivesTexture;
	public Texture2D fourlives;
	public Texture2D fivelives;
	public Texture2D sixlives;
	public Texture2D sevenlives;
	public Texture2D eightlives;
	private Texture2D livesTexture;
	private BodgyData bodgyData;
	
	void Start () {

		bodgyData = GameObject.FindGameObjectWithTag("Player").GetComponent<BodgyData>();
		UpdateLives();

	}
	
	void Update () {

	}
	
	void OnGUI()
	{
        float width = 128;
        float height = 64;
        
        // The 128x64 group sits centred horizontally, 10 pixels from the top. The heart fills its
        // left 64x64 square and the lives image its right half, inset 10 pixels from the top and
        // bottom.
        GUI.BeginGroup (new Rect (Screen.width / 2f - width / 2f, 10, width, height));
        
        GUI.DrawTexture(new Rect(0, 0,64, 64), heartTexture);
        GUI.DrawTexture(new Rect(64, 10,64, 44), livesTexture);
        
        GUI.EndGroup();
	}
	
	public void UpdateLives()
	{
		UpdateWithLives( bodgyData.lives );
	}
	
	private void UpdateWithLives( int lives )
	{
		// Counts outside 0 to 8 match no case, so livesTexture keeps whatever image it already
		// had.
		switch( lives )
		{
			case 0:
				livesTexture = zeroLivesTexture;
				break;
			case 1:
				livesTexture = oneLifeTexture;
				break;
			case 2:
				livesTexture = twoLivesTexture;
				break;
			case 3:
				livesTexture = threeLivesTexture;
				break;
			case 4:
				livesTexture = fourlives;
				break;
			case 5:
				livesTexture = fivelives;
				break;

			case 6:
				livesTexture = sixlives;
				break;
			case 7:
				livesTexture = sevenlives;
				break;
			case 8:
				livesTexture = eightlives;
				break;

		}
	}

}
