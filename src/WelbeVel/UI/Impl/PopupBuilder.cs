/*
 * Gathers the buttons, images and labels of one named popup through chained Add calls, each of
 * which returns the builder itself. Build then packs them into a PopupData, keeping each kind in
 * the order it was added.
 */
using System.Collections.Generic;
using WelbeVel.UI.Api;

namespace WelbeVel.UI.Impl
{
    public class PopupBuilder
    {
        private readonly string popupName;
        private readonly List<PopupButtonData> buttons = new List<PopupButtonData>();
        private readonly List<PopupImageData> images = new List<PopupImageData>();
        private readonly List<PopupLabelData> labels = new List<PopupLabelData>();

        public PopupBuilder(string popupName)
        {
            this.popupName = popupName;
        }

        public PopupBuilder Add(PopupButtonData button)
        {
            buttons.Add(button);
            return this;
        }

        public PopupBuilder Add(PopupImageData image)
        {
            images.Add(image);
            return this;
        }

        public PopupBuilder Add(PopupLabelData label)
        {
            labels.Add(label);
            return this;
        }

        public PopupData Build()
        {
            // ToArray copies the lists, so Add calls made after Build do not change a PopupData
            // already built.
            return new PopupData(popupName, buttons.ToArray(), images.ToArray(), labels.ToArray());
        }
    }
}
