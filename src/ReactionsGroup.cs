/*
 * Passes its own ActiveState on to every Reaction in _reactions each time it is set; the children
 * receive _isActive as the base setter left it.
 */
using UnityEngine;

public class ReactionsGroup : Reaction

{
	public Reaction[] _reactions;

    public override bool ActiveState
	{
		get{ 
			return base.ActiveState;
		}
		set{ 

			base.ActiveState = value;

			SetActive (_isActive);
		}
	}


	void SetActive ( bool state ){

		foreach(Reaction r in _reactions)
			r.ActiveState = _isActive ;
	
	}
}
