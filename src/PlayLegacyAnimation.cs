/*
 * Plays a clip on a legacy Animation component, fires OnStartEvent, and passes the clip length
 * plus WaitOffset to WaitFor.
 */
using UnityEngine;
using UnityEngine.Events;

public class PlayLegacyAnimation : WaitObjective
{
    public UnityEvent OnStartEvent;

    public Animation Animation;
    public string AnimationName;
    public float WaitOffset = 0.3f;

    public void Play()
    {
        // Without a component or a name nothing plays and WaitFor is not called.
        if (Animation == null || string.IsNullOrEmpty(AnimationName))
            return;

        // A missing clip means the wait is only WaitOffset.
        float animLength = 0.0f;

        Animation.Play(AnimationName);

        if (OnStartEvent != null)
            OnStartEvent.Invoke();

        if (Animation.GetClip(AnimationName) != null)
            animLength = Animation.GetClip(AnimationName).length;

        WaitFor(animLength + WaitOffset);
    }

    private void Awake()
    {
        // Falls back to a sibling Animation only when none is assigned.
        if (Animation == null)
            Animation = GetComponent<Animation>();
    }
}
