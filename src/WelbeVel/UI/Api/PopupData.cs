/*
 * Bundles a popup's name with its button, image and label descriptions and a result callback that
 * can be set later. The arrays are kept as given, so readonly fixes only which array is held, not
 * its contents.
 */
using System;

namespace WelbeVel.UI.Api
{
    public class PopupData
    {
        public Action<PopupButtonType, PopupResultType> Callback;
        public readonly PopupButtonData[] Buttons;
        public readonly PopupImageData[] Images;
        public readonly PopupLabelData[] Labels;
        public readonly string PopupName;
        

        public PopupData(string popupName, PopupButtonData[] buttons, PopupImageData[] images, PopupLabelData[] labels)
        {
            this.PopupName = popupName;
            this.Buttons = buttons;
            this.Images = images;
            this.Labels = labels;
        }

        public void SetCallback(Action<PopupButtonType, PopupResultType> callback)
        {
            this.Callback = callback;
        }
    }
}
