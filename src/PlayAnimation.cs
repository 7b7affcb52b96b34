/*
 * Plays a named Animator state, fires OnStartEvent, then passes the matching clip's length plus
 * _timeOffset to WaitFor.
 */
using UnityEngine;
using UnityEngine.Events;

public class PlayAnimation : WaitObjective
{
    public UnityEvent OnStartEvent;

    [SerializeField]
    public Animator _animator;

    [SerializeField]
    public string _stateName = "pour1";
    [SerializeField]
    public float _timeOffset = 0.3f;

    public void Play()
    {
        if (_animator == null)
            _animator = GetComponent<Animator>();
        _animator.Play(_stateName);

        if (OnStartEvent != null)
            OnStartEvent.Invoke();

        // Stays at 1 second when no clip in the controller has the state's name.
        float animationLength = 1.0f;

        // Clips are matched by clip name, so a state whose clip is named differently keeps the
        // 1-second default.
        AnimationClip[] clips = _animator.runtimeAnimatorController.animationClips;
        if(clips != null && clips.Length > 0)
        {
            for (int i = 0; i < clips.Length; i++)
            {
                AnimationClip clip = clips[i];
                if(clip != null)
                {
                    if (clip.name.Equals(_stateName))
                        animationLength = clip.length;
                }
            }
        }
        Debug.Log("Play Length : " + animationLength);
        // For example, a 2.0 s clip with an offset of 0.3 waits 2.3 s.
        WaitFor(animationLength + _timeOffset);
    }
}
