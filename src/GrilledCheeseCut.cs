using UnityEngine;

public class GrilledCheeseCut : MonoBehaviour
{
    // read and cleared by CompleteReaction
    public bool done;

    /// <summary>
    /// Repeated cuts before the flag is read still leave a single true.
    /// </summary>
    public void Cut()
    {
        done = true;
    }
}
