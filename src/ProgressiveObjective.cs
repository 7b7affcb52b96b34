/*
 * Steps through reactions one at a time: Awake activates only the first, and each NextTarget call
 * deactivates the current reaction and activates the next.
 */
using UnityEngine;

public class ProgressiveObjective : BaseObjective
{
    public Reaction[] _objectives;
    public int Progress = 0;

    public void Awake()
    {
        _objectives[0].ActiveState = true;

        if (_objectives.Length <= 1)
            return;

        for (int i = 1; i < _objectives.Length; i++)
        {
            _objectives[i].ActiveState = false;
        }
    }

    public void NextTarget()
    {
        _objectives[Progress].ActiveState = false;
        Progress++;
        Debug.Log(Progress);
        // Completion needs a call past the last element; with 3 reactions, the third call
        // completes and leaves none active.
        if (Progress >= _objectives.Length)
        {
            Complete();
            return;
        }

        _objectives[Progress].ActiveState = true;
        _objectives[Progress].Activate();
    }
}
