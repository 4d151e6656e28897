/*
 * Uses the fog end distance as the fade amount, with fog off at start and fade at maxFade. Each
 * call to FadeOut or FadeIn moves it one step scaled by Time.deltaTime and by the current fade
 * value, so the change shrinks as fade gets small.
 */
using UnityEngine;

public class ScreenFade : MonoBehaviour 
{
    private float fade;

    public bool startFade = false;
    public float fadespeed = 5f;
    public float maxFade = 20f;

    // Use this for initialization
    void Start()
    {
        RenderSettings.fog = false;
        fade = maxFade;
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void FadeOut()
    {
        RenderSettings.fog = true;
        if (fade >= 0.0f)
        {
            // With fade 20, fadespeed 5 and a 0.02 s frame, fade drops by 5×20×0.02 = 2, to 18.
            fade -= fadespeed * fade * Time.deltaTime;
            if (fade < 0.0f)
            {
                fade = 0.0f;
            }
        }
        RenderSettings.fogEndDistance = fade;
    }

    public void FadeIn()
    {
        RenderSettings.fog = true;
        if (fade < maxFade)
        {
            fade += fadespeed * fade * Time.deltaTime;
            if (fade > maxFade)
            {
                fade = maxFade;
            }
            RenderSettings.fog = false;
        }
        RenderSettings.fogEndDistance = fade;
    }
}
