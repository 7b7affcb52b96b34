/*
 * Describes one popup image as a type, sprite and tint. The parameterless form gives a Body image
 * with no sprite and a white tint, and the two-argument form defaults the tint to white.
 */
using UnityEngine;
using System;

namespace WelbeVel.UI.Api
{
    [Serializable]
    public class PopupImageData
    {
        public readonly PopupImageType ImageType;
        public readonly Sprite Sprite;
        public readonly Color Color;

        public PopupImageData():this(PopupImageType.Body, null, Color.white)
        {
        }

        public PopupImageData(PopupImageType imageType, Sprite sprite): this(imageType, sprite, Color.white)
        {

        }

        public PopupImageData(PopupImageType imageType, Sprite sprite,Color color)
        {
            this.ImageType = imageType;
            this.Sprite = sprite;
            this.Color = color;
        }
    }

}
