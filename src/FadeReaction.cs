/*
 * Fades an Image while the Reaction is active, changing alpha by _speed per second each frame, and
 * fires _onComplete once when the fade reaches its end.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class FadeReaction : Reaction {

    [SerializeField]
    UnityEvent _onComplete;

    [SerializeField]
    bool _fadeIn;

    [SerializeField]
    [Range(1, 5)]
    [Header("Fade in speed (1 = low, 5 = high).")]
    int _speed = 1;

	[Header("Image to fade in. (if null tries to find the Image on this Object.)")]
	public Image image;

    private float _alpha = 0;


    private void Awake()
    {
        if (image == null)
        {
            image = GetComponent<Image>();
        }

        // A fade-in always starts from 0, while a fade-out starts from whatever alpha the image
        // has in Awake.
        if (_fadeIn)
        {
            _alpha = 0;
        }
        else
        {
            _alpha = image.color.a;
        }
    }

    private void Update()
    {
        // The fade moves only while the image is enabled, so disabling it pauses the fade without
        // losing _alpha.
        if (image.enabled && _isActive && _fadeIn)
        {
            // At speed 1 a fade-in from 0 takes about one second; at speed 5 it takes about 0.2 s.
            _alpha = _alpha + _speed * Time.deltaTime;
            image.color = new Color(1, 1, 1, 0);
            image.color = new Color(1, 1, 1, _alpha);
            // Clearing _isActive here stops later frames, so _onComplete fires once for each
            // activation.
            if (image.color.a >= 1)
            {
                _isActive = false;
                _onComplete.Invoke();
            }
        }

        if (image.enabled && _isActive && !_fadeIn)
        {
            _alpha = _alpha - _speed * Time.deltaTime;
            image.color = new Color(1, 1, 1, 1);
            image.color = new Color(1, 1, 1, _alpha);
            // A fade-out ends when alpha reaches 0 or below, and it clears _isActive the same way.
            if (image.color.a <= 0)
            {
                _isActive = false;
                _onComplete.Invoke();
            }
        }
    }
}
