/*
 * Steps through a chain of reactions: only the first is active after Awake, and each NextTarget
 * call activates the next one. With KeepAlive on, earlier reactions stay active. Calls after
 * completion are ignored.
 */
using UnityEngine;

public class KeepAliveProgressObjective : BaseObjective
{
    public Reaction[] _objectives;
    public int Progress = 0;
    public bool KeepAlive = false;

    private bool isCompleted = false;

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
        if (isCompleted)
            return;

        if (!KeepAlive)
            _objectives[Progress].ActiveState = false;
        
        Progress++;
        Debug.Log("Progress : " + Progress + " - Objectives Length : " + (_objectives.Length - 1));
        _objectives[Progress].ActiveState = true;
        _objectives[Progress].Activate();

        // Completion comes on reaching the last index; with 3 reactions, the second call activates
        // index 2 and completes.
        if (Progress >= (_objectives.Length - 1))
        {
            Complete();
            isCompleted = true;
        }
    }
}
