/*
 * Mirrors ActiveState onto the GameObject, activating or deactivating it each time the state is
 * set.
 */
using UnityEngine;

public class DisplayReaction : Reaction
{
    public override bool ActiveState
    {
        get
        {
            return base.ActiveState;
        }

        set
        {
            base.ActiveState = value;
            this.gameObject.SetActive(_isActive);
        }
    }
}
