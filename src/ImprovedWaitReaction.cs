using UnityEngine;
using UnityEngine.Events;

public class ImprovedWaitReaction : Reaction
{
    [SerializeField]
    float WaitTime = 2;

    [SerializeField]
    UnityEvent OnComplete;

    // waits a few seconds and invokes it's event when done waiting.
    // used to avoid unwanted activation when disabling and enabling multiple times

    bool isCompleted = false;

    private void OnEnable()
    {
        // Re-enabling restarts the wait only while active and not yet completed.
        if (_isActive && !isCompleted)
            Invoke("Complete", WaitTime);
            
    }
    
    void Complete()
    {
        isCompleted = true;

        if (OnComplete != null)
            OnComplete.Invoke();
    }

    public override void Activate()
    {
        // Once completed, later activations do nothing. Complete is invoked by name after WaitTime
        // seconds.
        if (isCompleted)
            return;

        Invoke("Complete", WaitTime);
    }
}
