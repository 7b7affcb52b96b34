/*
 * Binds one PopupButtonData to a button object. Init renames the object and fills its child image
 * and label, even inactive ones, but only where both the child and the data part exist. A later
 * pointer click runs the data's OnClick, and a click before Init does nothing.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace WelbeVel.UI.Api
{
    public class PopupButton : MonoBehaviour, IPointerClickHandler
    {
        private PopupButtonData buttonData;

        public void Init(PopupButtonData buttonData)
        {
            this.buttonData = buttonData;
            this.name = buttonData.ButtonName;

            PopupImage image = GetComponentInChildren<PopupImage>(true);
            if (image != null && buttonData.ButtonImage != null)
                image.Init(buttonData.ButtonImage);

            PopupLabel label = GetComponentInChildren<PopupLabel>(true);
            if (label != null && buttonData.ButtonText != null)
                label.Init(buttonData.ButtonText);
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            if (buttonData != null)
                buttonData.OnClick();
        }
    }
}
