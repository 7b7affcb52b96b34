/*
 * Schedules Complete WaitTime seconds after each enable, and Complete then fires OnComplete; each
 * enable schedules its own call.
 */
using UnityEngine;
using UnityEngine.Events;

public class WaitReaction : Reaction
{

	public float WaitTime = 2;
	
	public UnityEvent OnComplete;

	void OnEnable()
	{
		Invoke ("Complete", WaitTime);
	}

	void Complete()
	{
		if(OnComplete != null)
			OnComplete.Invoke ();
	}
}
