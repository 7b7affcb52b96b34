/*
 * Shows or hides the sibling Image by setting its colour to opaque or fully transparent white, and
 * starts hidden from Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class DisplayHandler : MonoBehaviour
{
    private Image _image;

    private void Awake()
    {
        _image = GetComponent<Image>();
        Display(false);
    }

    public void Display(bool state)
    {
        if (_image == null)
            return;

        Color color = Color.white;
        color.a = state == true ? 1 : 0;

        _image.color = color;
    }
}
