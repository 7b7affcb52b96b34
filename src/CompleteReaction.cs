/*
 * Each frame it polls the cut's done flag, fires _onComplete when the flag is set, then clears it
 * so each completion fires once.
 */
using UnityEngine;
using UnityEngine.Events;

public class CompleteReaction : Reaction
{
    [SerializeField]
    private GrilledCheeseCut _cut;
    [SerializeField]
    private UnityEvent _onComplete;

    bool _objToCheck = false;

    private void Update()
    {
        _objToCheck = _cut.done;
        if (_objToCheck)
            _onComplete.Invoke();

        _objToCheck = false;
        _cut.done = false;
    }
}
