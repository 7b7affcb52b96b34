/*
 * Describes one popup label as a type, text and colour, plus eight shared button label presets in
 * black and white for YES, NO, X and OK.
 */
using UnityEngine;
using System;

namespace WelbeVel.UI.Api
{
    [Serializable]
    public class PopupLabelData
    {
        public readonly PopupLabelType LabelType;
        public readonly string Message;
        public readonly Color Color;

        /// <summary>
        /// Each preset is a single shared instance. Since every field is readonly, reusing one
        /// across many buttons cannot carry a change from one button to another.
        /// </summary>
        public static readonly PopupLabelData DefaultButtonBlackYesLabel = new PopupLabelData(PopupLabelType.Button, "YES", Color.black);
        public static readonly PopupLabelData DefaultButtonBlackNoLabel = new PopupLabelData(PopupLabelType.Button, "NO", Color.black);
        public static readonly PopupLabelData DefaultButtonBlackCloseLabel = new PopupLabelData(PopupLabelType.Button, "X", Color.black);
        public static readonly PopupLabelData DefaultButtonBlackOkLabel = new PopupLabelData(PopupLabelType.Button, "OK", Color.black);

        public static readonly PopupLabelData DefaultButtonWhiteYesLabel = new PopupLabelData(PopupLabelType.Button, "YES", Color.white);
        public static readonly PopupLabelData DefaultButtonWhiteNoLabel = new PopupLabelData(PopupLabelType.Button, "NO", Color.white);
        public static readonly PopupLabelData DefaultButtonWhiteCloseLabel = new PopupLabelData(PopupLabelType.Button, "X", Color.white);
        public static readonly PopupLabelData DefaultButtonWhiteOkLabel = new PopupLabelData(PopupLabelType.Button, "OK", Color.white);

        /// <summary>
        /// The parameterless form gives an empty black Title label, while the two-argument form
        /// defaults to white. Leaving out the colour therefore gives black or white depending on
        /// which constructor is used.
        /// </summary>
        public PopupLabelData() : this(PopupLabelType.Title, string.Empty, Color.black)
        {
        }

        public PopupLabelData(PopupLabelType labelType, string message) : this(labelType, message, Color.white)
        {
        }

        public PopupLabelData(PopupLabelType labelType, string message, Color color)
        {
            this.LabelType = labelType;
            this.Message = message;
            this.Color = color;
        }
    }
}
