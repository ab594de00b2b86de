/*
 * Each frame copies the slider's value into this object's Image fillAmount, so the fill tracks the
 * slider.
 */
using UnityEngine;
using UnityEngine.UI;

public class FillImageFromSlider : MonoBehaviour
{
    public Slider slider;

    Image image;

    private void Awake()
    {
        image = GetComponent<Image>();
    }
    void Update()
    {
        image.fillAmount = slider.value;
    }
}
