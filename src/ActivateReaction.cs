/*
 * Switching the reaction on also activates its GameObject; switching it off only stores the state
 * and leaves the object untouched.
 */
using UnityEngine;

public class ActivateReaction : Reaction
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
            if (value)
                this.gameObject.SetActive(value);
        }
    }
}
