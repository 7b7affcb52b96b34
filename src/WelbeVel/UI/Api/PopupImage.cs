using UnityEngine;
using UnityEngine.UI;

namespace WelbeVel.UI.Api
{
    /// <summary>
    /// RequireComponent keeps an Image on this object, so the GetComponent below finds one.
    /// </summary>
    [RequireComponent(typeof(Image))]
    public class PopupImage : MonoBehaviour
    {
    }

    public static class PopupImageExtensions
    {
        /// <summary>
        /// Shows the image data; on a popup without a body image (PopupBase found none) a Body image is not shown
        /// </summary>
        public static void Init(this PopupImage popupImage, PopupImageData imageData)
        {
            // An extension method can be called on a null or destroyed PopupImage; it then returns
            // without touching anything.
            if (popupImage == null)
                return;

            Image image = popupImage.GetComponent<Image>();
            image.sprite = imageData.Sprite;
            image.color = imageData.Color;
        }
    }
}
