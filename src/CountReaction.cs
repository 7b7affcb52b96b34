/*
 * Counts AddCurrent calls and fires OnCompleted once the count reaches _target.
 */
using UnityEngine;
using UnityEngine.Events;

public class CountReaction : Reaction
{
    [SerializeField]
    private int _current = 0;
    [SerializeField]
    private int _target = 1;

    [Header("Events")]
    public UnityEvent OnCompleted;

    public void AddCurrent()
    {
        _current++;
        Validate();
    }

    private void Validate()
    {
        // Because the test uses >=, with a target of 1 the first call and every later call all
        // fire.
        if (_current >= _target)
        {
            if (OnCompleted != null)
                OnCompleted.Invoke();
        }
    }
}
