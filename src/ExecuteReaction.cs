/*
 * Turns Reaction state changes into inspector events: setting ActiveState stores the value in the
 * base, logs it, then fires OnActivated for true or OnDeactivated for false.
 */
using UnityEngine;
using UnityEngine.Events;


public class ExecuteReaction : Reaction 
{
	
	public UnityEvent OnDeactivated;
	public UnityEvent OnActivated;

	public override bool ActiveState
	{
		get{ return base.ActiveState;}
		set{ 
			
			base.ActiveState = value;
			Debug.Log ("ExecuteReaction activate : " + value);

			if(value)
				Activated ();
			else
				Deactivated();
		}

	}

	void Deactivated()
	{
		if (OnDeactivated != null)
			OnDeactivated.Invoke ();
	}

	void Activated()
	{
		if (OnActivated != null)
			OnActivated.Invoke ();
	}
}
