/*
 * Describes one popup button: its name, button and result types, background image, icon, label and
 * an optional plain callback. OnClick runs that callback and then raises OnButtonPressed with the
 * button and result type, which is how a popup learns of the press. Every value constructor
 * funnels into the seven-argument one, filling a missing name with the button type's name and a
 * missing callback or icon with null. Four factory methods build preset Yes, No, Close and OK
 * buttons.
 */
using System;

namespace WelbeVel.UI.Api
{
    [Serializable]
    public class PopupButtonData
    {
        public readonly string ButtonName;
        public readonly PopupButtonType ButtonType;
        public readonly PopupResultType ResultType;
        public readonly PopupImageData ButtonImage;
        public readonly PopupImageData ButtonIcon;
        public readonly PopupLabelData ButtonText;
        /// <summary>
        /// The only mutable field besides the event; the copy constructor carries it over.
        /// </summary>
        public Action ButtonCallback;

        /// <summary>
        /// Subscribers are not copied by the copy constructor, so a copy starts with no listeners.
        /// </summary>
        public event Action<PopupButtonType, PopupResultType> OnButtonPressed;

        /// <summary>
        /// Builds a default OK button and copies its fields, giving an OK button with no callback.
        /// </summary>
        public PopupButtonData() : this(DefaultOkButton(null))
        {
        }

        public PopupButtonData(Action callback) : this(DefaultOkButton(callback))
        {
        }

        public PopupButtonData(string name, PopupButtonType buttonType, PopupResultType resultType, PopupImageData buttonImage,
            PopupLabelData buttonText, PopupImageData buttonIcon) : this(name, buttonType, resultType, null, buttonImage, buttonText, buttonIcon) { }

        /// <summary>
        /// The name comes from the enum member's name, for example PopupButtonType.Yes gives "Yes".
        /// </summary>
        public PopupButtonData(PopupButtonType buttonType, PopupResultType resultType, PopupImageData buttonImage,
            PopupLabelData buttonText, PopupImageData buttonIcon) : this(buttonType.ToString(), buttonType, resultType, null, buttonImage, buttonText, buttonIcon){ }

        public PopupButtonData(string name, PopupButtonType buttonType, PopupResultType resultType, PopupImageData buttonImage,
            PopupLabelData buttonText) : this(name, buttonType, resultType, null, buttonImage, buttonText, null) { }

        public PopupButtonData(PopupButtonType buttonType, PopupResultType resultType, PopupImageData buttonImage,
            PopupLabelData buttonText) : this(buttonType.ToString(), buttonType, resultType, null, buttonImage, buttonText, null){ }

        public PopupButtonData(string name, PopupButtonType buttonType, PopupResultType resultType, Action callback, PopupImageData buttonImage,
            PopupLabelData buttonText) : this(name, buttonType, resultType, callback, buttonImage, buttonText, null) { }

        public PopupButtonData(PopupButtonType buttonType, PopupResultType resultType, Action callback, PopupImageData buttonImage,
            PopupLabelData buttonText) : this(buttonType.ToString(), buttonType, resultType, callback, buttonImage, buttonText, null){ }

        public PopupButtonData(string name, PopupButtonType buttonType, PopupResultType resultType, Action callback, PopupImageData buttonImage,
            PopupLabelData buttonText, PopupImageData buttonIcon)
        {
            this.ButtonName = name;
            this.ButtonType = buttonType;
            this.ResultType = resultType;
            this.ButtonCallback = callback;
            this.ButtonImage = buttonImage;
            this.ButtonIcon = buttonIcon;
            this.ButtonText = buttonText;
        }

        /// <summary>
        /// A null source leaves every field at its default: null references and enums at the value
        /// 0.
        /// </summary>
        public PopupButtonData(PopupButtonData data)
        {
            if (data == null)
                return;

            this.ButtonName = data.ButtonName;
            this.ButtonType=data.ButtonType;
            this.ResultType=data.ResultType;
            this.ButtonCallback = data.ButtonCallback;
            this.ButtonImage = data.ButtonImage;
            this.ButtonIcon= data.ButtonIcon;
            this.ButtonText = data.ButtonText;
        }

        /// <summary>
        /// The plain callback runs before the event, so a popup that hides in response to the event
        /// does so after the button's own action.
        /// </summary>
        public void OnClick()
        {
            if(ButtonCallback != null)
            {
                ButtonCallback();
            }

            if (OnButtonPressed != null)
                OnButtonPressed(ButtonType, ResultType);
        }

        /// <summary>
        /// Preset buttons share the static label instances from PopupLabelData. Yes uses a green
        /// button image and a successful result; No uses a red one and an unsuccessful result.
        /// </summary>
        public static PopupButtonData DefaultYesButton(Action callback)
        {
            return new PopupButtonData("YES", PopupButtonType.Yes, PopupResultType.Succes
                ,callback
                , new PopupImageData(PopupImageType.Button,null,UnityEngine.Color.green)
                , PopupLabelData.DefaultButtonBlackYesLabel
                ,new PopupImageData());
        }

        public static PopupButtonData DefaultNoButton(Action callback)
        {
            return new PopupButtonData("NO", PopupButtonType.No, PopupResultType.Unsucces
                , callback ,
                new PopupImageData(PopupImageType.Button,null,UnityEngine.Color.red)
                , PopupLabelData.DefaultButtonBlackNoLabel
                ,new PopupImageData());
        }

        /// <summary>
        /// Close and OK use default images, which have type Body, a null sprite and a white colour.
        /// Close reports an unsuccessful result and OK a successful one.
        /// </summary>
        public static PopupButtonData DefaultCloseButton(Action callback)
        {
            return new PopupButtonData("X", PopupButtonType.Close, PopupResultType.Unsucces
                , callback,
                new PopupImageData()
                , PopupLabelData.DefaultButtonBlackCloseLabel
                , new PopupImageData());
                
        }

        public static PopupButtonData DefaultOkButton(Action callback)
        {
            return new PopupButtonData("OK", PopupButtonType.Oke, PopupResultType.Succes
                , callback,
                new PopupImageData()
                , PopupLabelData.DefaultButtonBlackOkLabel
                , new PopupImageData());

        }
    }

}
