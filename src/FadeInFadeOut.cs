/*
 * Hides the white screen at start, then FadeIn and FadeOut cross-fade its alpha to 1 or 0 over
 * three unscaled seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class FadeInFadeOut : MonoBehaviour
{
    public Image whiteScreen;
    void Start()
    {
        whiteScreen.canvasRenderer.SetAlpha(0.0f);
    }

    // Update is called once per frame
    void Update()
    {
    }


    public void FadeIn()
    {
        whiteScreen.CrossFadeAlpha(1f, 3f, true);
    }
    public void FadeOut()
    {
        whiteScreen.CrossFadeAlpha(0f, 3f, true);
    }
}
