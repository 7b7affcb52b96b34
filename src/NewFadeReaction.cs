/*
 * Fades a target Image's alpha to 1 or 0 over _time seconds with CrossFadeAlpha; the public Show
 * and Hide use the stored time.
 */
using UnityEngine;
using UnityEngine.UI;

public class NewFadeReaction : Reaction
{

    const float One = 1;
    const float Zero = 0;

    [SerializeField]
    [Header("Tries to get the component on the same gameObject if not filled in!")]
    private Image _targetImage;

    [SerializeField]
    private bool _hideOnStart;

    [SerializeField]
    private float _time = 1;

    private void Awake()
    {
        if (_targetImage == null)
            _targetImage = GetComponent<Image>();

        // Hiding with time 0 makes the image invisible at once.
        if (_hideOnStart)
            Hide(0f);
    }

    public void Show()
    {
        Show(_time);
    }

    public void Hide()
    {
        Hide(_time);
    }

    void Show(float time)
    {
        // The true argument ignores Time.timeScale, so fades still run while the game is paused
        // with timeScale 0.
        if (_targetImage != null)
            _targetImage.CrossFadeAlpha(One, time, true);
    }

    void Hide(float time)
    {

        if (_targetImage != null)
            _targetImage.CrossFadeAlpha(Zero, time, true);
    }
}
