/*
 * Draws a centered start menu while menuButtons is true. Pressing Start hides the background
 * GUITexture and the menu, then sets activated on the StoryCamera of the "camsmoother" object,
 * which starts its tour; Quit exits the application.
 */
using UnityEngine;

public class MainGUI : MonoBehaviour {

    private PlayerController controller;
    public bool canControl;

    public GUISkin menuSkin;

    public bool menuButtons;
    public Texture2D background;

    void Update()
    {
    }

    void Start()
    {
        menuButtons = true;
        GetComponent<GUITexture>().enabled = true;
    }

    void OnGUI()
    {
        if (menuButtons)
        {
            GUI.skin = menuSkin;

            // The 400 by 600 group is centered on screen, so the button rectangles below are
            // offsets inside it.
            GUI.BeginGroup(new Rect(Screen.width / 2f - 200f, Screen.height / 2f - 300f, 400f, 600f));

            if (GUI.Button(new Rect(100, 300, 200, 100), "Start"))
            {
                GetComponent<GUITexture>().enabled = false;
                menuButtons = false;
                GameObject.Find("camsmoother").GetComponent<StoryCamera>().activated = true;
            }
            if (GUI.Button(new Rect(100, 430, 200, 100), "Quit"))
            {
                Application.Quit();
            }
            GUI.EndGroup();
        }
    }
}
