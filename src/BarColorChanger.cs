using UnityEngine;
using UnityEngine.UI;

public class BarColorChanger : MonoBehaviour 
{
    public Color LowColor;
    public Color HighColor;
    private Image _fillImage;
    private Slider _slider;

    // Use this for initialization
    void Start () 
    {
        // GetComponentInChildren also searches this object, so the first Image found here is
        // tinted.
        _fillImage = this.GetComponentInChildren<Image>();
        _slider = this.GetComponent<Slider>();
    }
    
    // Update is called once per frame
    void Update () 
    {
        // Color.Lerp clamps the slider value to 0..1, so only that range spans the gradient.
        _fillImage.color = Color.Lerp(LowColor, HighColor, _slider.value);
    }
}
