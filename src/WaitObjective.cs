/*
 * Completes the objective after a delay: WaitFor starts a coroutine that waits the given seconds
 * in scaled time, then calls Complete.
 */
using UnityEngine;
using System.Collections;

public class WaitObjective : BaseObjective {

    public void WaitFor(float time)
    {
        StartCoroutine(Wait(time));
    }

    IEnumerator Wait(float wait)
    {
        yield return new WaitForSeconds(wait);
        Complete();
    }
}
