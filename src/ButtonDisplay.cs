/*
 * Shows a sprite picked by index on a button. The image starts hidden, and DisplayButton sets its
 * sprite and tint and grows it from a fifth of its size to full size. ShutDown turns off the
 * animator and clicking and shrinks the image to nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonDisplay : MonoBehaviour 
{
    public Sprite[] ButtonSprites;
    public Image ButtonImage;

    private Button _button;

    private Animator _animator;
    
    // Use this for initialization
    void Start () 
    {
        _button = GetComponent<Button>();
        _animator = GetComponent<Animator>();

        ButtonImage.enabled = false;
    }

    public void ButtonImageEnabled(bool enabled)
    {
        ButtonImage.enabled = enabled;
    }

    public void DisplayButton(int buttonIndex, Color color)
    {
        // buttonIndex must be a valid index into ButtonSprites, or the array access throws.
        ButtonImage.sprite = ButtonSprites[buttonIndex];

        ButtonImage.color = color;

        ButtonImage.transform.localScale = new Vector3(.2f,.2f,.2f);
        StartCoroutine(Auto.ScaleTo(ButtonImage.transform, new Vector3(1, 1, 1), 0.6f, Ease.ElasticOut));
    }

    public void ShutDown()
    {
        _animator.enabled = false;
        _button.interactable = false;
        StartCoroutine(Auto.ScaleTo(ButtonImage.transform, new Vector3(0, 0, 0), 1f, Ease.BackIn));
    }
}
