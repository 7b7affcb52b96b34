using UnityEngine;
using UnityEngine.UI;

public class SwitchSprite : MonoBehaviour
{
    public Image image;

    public bool deactivateDuplicate = true; //if a click was registered on the sprite which was already on the image, then toggle it's active state.

    public void ChangeImage(Sprite sprite)
    {
        // Picking the sprite already shown toggles visibility instead of reassigning it.
        if(sprite == image.sprite && deactivateDuplicate)
        {
            gameObject.SetActive(!gameObject.activeSelf);
            return;
        }

        gameObject.SetActive(true);
        image.sprite = sprite;
        image.SetNativeSize();
    }
}
