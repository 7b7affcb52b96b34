using UnityEngine;
using System.Linq;
using UnityEngine.Events;

public class StateChecKObjective : BaseObjective {
    
    [SerializeField]
    private bool _state; //determines if it checks for all active objects or inactive ones
    
    [SerializeField]
    private GameObject[] _objects;


	void Update()
	{
		// Polled every frame; the IsComplete check keeps Complete to a single call.
		if(CheckIfCompleted() && !IsComplete )
            Complete();
	}

    private bool CheckIfCompleted()
    {
        // All() returns true for an empty array, so an empty list completes on the first Update.
        if (!_state)
            return _objects.All(t => !t.activeSelf); //gets true if all objects in the array have activeSelf == false
        
        return _objects.All(t => t.activeSelf); 
    }
}
