/*
 * Fires TriggerEnter each time any 2D collider enters this object's trigger, with no check on
 * which collider it is.
 */
using UnityEngine;
using AlmostEngine.Screenshot;

public class OnEnterCollisionReaction : MonoBehaviour {

    public UnityEngine.Events.UnityEvent TriggerEnter;

    void OnTriggerEnter2D (Collider2D col)
    {
        if (TriggerEnter != null)
            TriggerEnter.Invoke();
    }
}
