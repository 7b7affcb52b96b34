/*
 * Enumerations naming the kinds of popup buttons, results, labels and images.
 */
namespace WelbeVel.UI.Api
{
    public enum PopupButtonType { Yes, No, Close, Oke }

    public enum PopupResultType { Succes, Unsucces }

    public enum PopupLabelType { Title, Button }

    public enum PopupImageType { Body, Description, Button }
}
