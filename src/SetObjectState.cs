/*
 * Mirrors ActiveState onto a target GameObject, turning it on or off; with no target, only the
 * stored state changes.
 */
using UnityEngine;

public class SetObjectState : Reaction
{
    [SerializeField]
    private GameObject target;

    public override bool ActiveState
    {
        get
        {
            return base.ActiveState;
        }
        set
        {
            base.ActiveState = value;

            if(target != null)
                target.SetActive(_isActive);


        }
    }
}
