/*
 * When switched on, this destroys every child of the chosen parent transform, or of its own
 * transform if no parent is set.
 */
using UnityEngine;

public class CleanupReaction : Reaction
{
    [SerializeField]
    [Header("If left empty, uses itself as parent!")]
    private Transform _parent;

    public override bool ActiveState
    {
        get
        {
            return base.ActiveState;
        }

        set
        {
            base.ActiveState = value;

            if (value)
            {
                // The fallback is written back to the field, so later activations keep using this
                // transform.
                if(_parent == null)
                    _parent = this.transform;

                // Destroy is deferred to the end of the frame, so the child count and indexes stay
                // stable during the loop.
                int children = _parent.childCount;
                for (int i = 0; i < children; i++)
                {
                    Transform child = _parent.GetChild(i);
                    Destroy(child.gameObject);
                }
            }
        }
    }
}
