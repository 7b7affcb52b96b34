using UnityEngine;
using UnityEngine.UI;

namespace WelbeVel.UI.Api
{
    [RequireComponent(typeof(Image))]
    public class PopupImage : MonoBehaviour
    {
        public void Init(PopupImageData imageData)
        {
            Image image = GetComponent<Image>();
            image.sprite = imageData.Sprite;
            image.color = imageData.Color;
        }
    }
}
