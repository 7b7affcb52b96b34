/*
 * Pushes the sibling ScrollRect in one of four directions by adding a fixed velocity, for buttons
 * or events to call. The ScrollRect is looked up in Start, so these methods need Start to have run
 * first.
 */
using UnityEngine;
using UnityEngine.UI;

public class ApplyScrollForce : MonoBehaviour
{
    private ScrollRect scrollRect;
    public float force = 500f;

    private void Start()
    {
        scrollRect = this.gameObject.GetComponent<ScrollRect>();
    }

    public void ScrollLeft()
    {
        // At the right edge the position is first nudged just inside the range, to 0.99, before
        // the velocity is added.
        if (scrollRect.horizontalNormalizedPosition >= 1f)
        {
            scrollRect.horizontalNormalizedPosition = 0.99f;
        }
        // A positive x velocity moves the content right, which reveals its left side.
        scrollRect.velocity += new Vector2(force, 0);
    }

    public void ScrollRight()
    {
        if (scrollRect.horizontalNormalizedPosition <= 0f)
        {
            scrollRect.horizontalNormalizedPosition = 0.01f;
        }
        scrollRect.velocity -= new Vector2(force, 0);
    }
    public void ScrollUp() 
    {
        if (scrollRect.verticalNormalizedPosition <= 0f)
        {
            scrollRect.verticalNormalizedPosition = 0.01f;
        }
        // A negative y velocity moves the content down, which reveals the top.
        scrollRect.velocity -= new Vector2(0, force);
    }
    public void ScrollDown()
    {
        if (scrollRect.verticalNormalizedPosition >= 1f)
        {
            scrollRect.verticalNormalizedPosition = 0.99f;
        }
        scrollRect.velocity += new Vector2(0, force);
    }
}
