/*
 * Scene hook for cupcake progress. Save and ResetProgress set and clear the static flag, and Load
 * returns without restoring anything.
 */
using UnityEngine;

public class Cupcake : MonoBehaviour
{
    private void Start()
    {
        Load();
    }

    public void Load()
    {
        if (!CupcakeStorage.IsInitialized)
        {
            return;
        }
    }

    public void Save()
    {
        CupcakeStorage.Save();
    }

    public void ResetProgress()
    {
        CupcakeStorage.Reset();
    }
}
