/*
 * Lets the pointer drag the object while the reaction is active, and on release hands its sprite
 * to whichever DropTarget the cursor is over. The current target arrives through the static
 * DropTarget.OnDropTargetChanged event, which is subscribed only while this component is enabled.
 * While the reaction is inactive, a drag snaps the object back to the local position captured in
 * Start.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class DragDropReaction : Reaction, IDragHandler, IEndDragHandler, IBeginDragHandler
{
    public UnityEvent BeginDrag;
    public UnityEvent EndDrag;
    public UnityEvent OnDropped;

    public Sprite Sprite;
    public Vector3 Offset;

    public bool _snapBack = true;

    private bool _isDragging;
    private Vector3 _startPosition;

    private DropTarget _dropTarget;

    private void Start()
    {
        _startPosition = transform.localPosition;
    }
    private void OnEnable()
    {
        DropTarget.OnDropTargetChanged += OnDropTargetChanged;
    }

    private void OnDisable()
    {
        DropTarget.OnDropTargetChanged -= OnDropTargetChanged;
    }

    private void OnDropTargetChanged(DropTarget dropTarget)
    {
        _dropTarget = dropTarget;
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        if (BeginDrag != null)
            BeginDrag.Invoke();
        _isDragging = true;
    }   

    public virtual void OnDrag(PointerEventData eventData)
    {
        if (ActiveState)
        {
            // The cursor is converted to world space with z zeroed and Offset is added; the next
            // line then forces local z to 0 whatever the parent's depth.
            Vector3 mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            mousePosition.z = 0;

            gameObject.transform.position = mousePosition + Offset;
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

        // A drop needs both a drag begun through OnBeginDrag and a hovered target; the target
        // takes the sprite before OnDropped fires.
        if (_isDragging && _dropTarget != null)
        {
            _dropTarget.EnableTargetAndSetSprite(Sprite);

            if (OnDropped != null)
                OnDropped.Invoke();
        }

        if (EndDrag != null)
            EndDrag.Invoke();

        _isDragging = false;
        // The object snaps back after every active release, including a successful drop, when
        // _snapBack is on.
        SnapBack();
    }

    public void SnapBack()
    {
        if (_snapBack) gameObject.transform.localPosition = _startPosition;
    }
}
