using UnityEngine;

public class Reaction : MonoBehaviour
{
    protected bool _isActive;

    /// <summary>
    /// The base only stores the state. Subclasses can override it to act on changes.
    /// </summary>
    public virtual bool ActiveState
    {
        get { return _isActive; }
        set { _isActive = value; }
    }

    // called by the progressive objectives after they switch this reaction on
    public virtual void Activate()
    {
    }
}
