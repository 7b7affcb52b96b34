/*
 * Subclasses call Complete to set the done flag and fire OnComplete; IsComplete can also be set
 * directly without firing the event.
 */
using UnityEngine;
using UnityEngine.Events;

public class BaseObjective : MonoBehaviour
{
    public UnityEvent OnComplete;

    protected bool isComplete = false;

    public bool IsComplete
    {
        get { return isComplete; }
        set { isComplete = value; }
    }

    protected void Complete()
    {
        isComplete = true;    
        if (OnComplete != null)
            OnComplete.Invoke();
    }
}
