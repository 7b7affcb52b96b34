/*
 * Reports through a static event which drop target the mouse is over, and on a drop shows its
 * Image with the given sprite and fires its drop events. OnMouseEnter and OnMouseExit need a
 * collider on this object.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class DropTarget : MonoBehaviour
{
    public static event Action<DropTarget> OnDropTargetChanged;

    static DropTarget _currentDropTarget;
    [SerializeField] private Image _image;

    public UnityEvent OnDropped;

    public UnityEvent OnDroppedFirstTime;
    private bool _isFirst = true;

    private void OnMouseEnter()
    {
        if (OnDropTargetChanged != null)
        {
            OnDropTargetChanged(this);
            // The current target is recorded only when at least one listener is subscribed.
            _currentDropTarget = this;
        }
    }

    private void OnMouseExit()
    {
        // Exit clears the target only if this was the last target entered, so leaving an older
        // target after entering a new one is ignored.
        if (_currentDropTarget == this && OnDropTargetChanged != null)
        {
            OnDropTargetChanged(null);
        }
    }
    
    public void EnableTargetAndSetSprite(Sprite sprite)
    {
        // Turn on this image if it's off
        if (_image == null)
        {
            return;
        }
        
        _image.enabled = true;

        // A null sprite keeps the image's existing sprite.
        if (sprite != null)
            _image.sprite = sprite;
        
        if (OnDropped != null)
            OnDropped.Invoke();

        // OnDroppedFirstTime fires only on the first successful drop for each instance.
        if (_isFirst)
        {
            _isFirst = false;
            if (OnDroppedFirstTime != null)
                OnDroppedFirstTime.Invoke();
        }
    }
}
