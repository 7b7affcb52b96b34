/*
 * Copies a PopupLabelData's message and color onto the Text component this object requires.
 */
using UnityEngine;
using UnityEngine.UI;

namespace WelbeVel.UI.Api
{
    [RequireComponent(typeof(Text))]
    public class PopupLabel : MonoBehaviour
    {
        public void Init(PopupLabelData labelData)
        {
            Text text = GetComponent<Text>();
            text.text = labelData.Message;
            text.color = labelData.Color;
        }
    }
}
