/*
 * Drags the object under the pointer while the reaction is active. On release it fires EndDrag
 * only if the object ends within 1.8 world units of the box's object, or always when no box is
 * set. After each active release the object returns to its Start position when _snapBack is on.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;

public class DragReaction : Reaction, IDragHandler, IEndDragHandler, IBeginDragHandler
{
    public UnityEvent BeginDrag;
    public UnityEvent EndDrag;

    public BoxCollider2D box;
    public bool _snapBack = true;

    private Vector3 _startPosition;

    private void Start()
    {
        _startPosition = transform.localPosition;
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        if (!ActiveState)
        {
            return;
        }

        if (BeginDrag != null)
            BeginDrag.Invoke();
    }

    public virtual void OnDrag(PointerEventData eventData)
    {
        if (ActiveState)
        {
            Vector3 mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            mousePosition.z = 0;

            gameObject.transform.position = mousePosition;
            gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, gameObject.transform.localPosition.y, 0);
        }
        else
        {
            SnapBack();
        }
    }

    public virtual void OnEndDrag(PointerEventData eventData)
    {
        if (!ActiveState)
        {
            return;
        }

        // With no EndDrag event assigned, the distance check is skipped and the object only snaps
        // back.
        if (EndDrag != null)
        {
            if (box != null)
            {
                // The distance is measured between transform positions, not collider bounds; for
                // example, 1.5 units away fires EndDrag and 2.0 units snaps back.
                float t = Vector3.Distance(gameObject.transform.position, box.gameObject.transform.position);

                if (t < 1.8f)
                {
                    EndDrag.Invoke();
                }
                else
                {
                    SnapBack();
                }
            }

            else
            {
                EndDrag.Invoke();
            }
        }

        SnapBack();
    }

    public void SnapBack()
    {
        if (_snapBack) gameObject.transform.localPosition = _startPosition;
    }
}
