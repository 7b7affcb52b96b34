/*
 * Moves through a list of Reactions one at a time. Awake deactivates all of them and sets progress
 * to -1. Each Next call deactivates the current entry, activates the following one and calls its
 * Activate. Reaching the last index completes the objective, after which Next does nothing.
 */
using AlmostEngine.Screenshot;
using UnityEngine;
using UnityEngine.Events;

public class ImprovedProgressiveObjective : BaseObjective
{
    [SerializeField]
    private Reaction[] objectives;

    [SerializeField]
    private int progress;

    [SerializeField]
    private bool activateFirstOnAwake;

    public void Next()
    {
        if (isComplete)
            return;

        SetObjectiveState(progress, false);

        progress++;

        SetObjectiveState(progress, true);

        ActivateObjective(progress);

        // Example: with 3 objectives, the third Next call reaches index 2 and completes; with a
        // single objective the first call does.
        if (progress == objectives.Length - 1)
        {
            Complete();
        }
    }

    void Awake()
    {
        // Starting at -1 makes the first Next move to index 0; deactivating index -1 is ignored by
        // the range check.
        progress = -1;

        if (objectives == null || objectives.Length == 0)
            return;

        for (int i = 0; i < objectives.Length; i++)
        {
            SetObjectiveState(i, false);
        }

        // This sets index 0 active while progress stays -1, so the first Next still sets it again
        // and calls its Activate.
        if(activateFirstOnAwake)
            SetObjectiveState(0, true);
    }


    void SetObjectiveState(int index, bool isEnabled)
    {
        if (objectives == null || objectives.Length == 0)
            return;

        // Out-of-range indexes are ignored here and in ActivateObjective, so calls outside the
        // list do nothing.
        if (index < 0 || index > objectives.Length - 1)
            return;

        objectives[index].ActiveState = isEnabled;
    }


    void ActivateObjective(int index)
    {
        if (objectives == null || objectives.Length == 0)
            return;

        if (index < 0 || index > objectives.Length - 1)
            return;

        objectives[index].Activate();
    }

}
