/*
 * Completes once every listed objective is complete, and rechecks the whole list whenever any of
 * them fires OnComplete. Listeners are added on enable and removed on disable.
 */
using System.Collections.Generic;

public class ObjectivesGroup : BaseObjective
{
    public List<BaseObjective> _objectives;

    private void OnEnable()
    {
        Initialize();
    }

    private void OnDisable()
    {
        foreach (BaseObjective obj in _objectives)
        {
            obj.OnComplete.RemoveListener(Check);
        }
    }

    private void Check()
    {
        foreach(BaseObjective obj in _objectives)
        {
            // A single incomplete objective ends the check.
            if (!obj.IsComplete)
                return;
        }
        // Once all are done, any later OnComplete from a member fires this Complete again.
        Complete();
    }

    public void Initialize()
    {
        foreach (BaseObjective obj in _objectives)
        {
            obj.OnComplete.AddListener(Check);
        }
    }
}
