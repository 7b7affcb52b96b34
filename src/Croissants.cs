/*
 * Scene hook for croissant progress. Save and ResetProgress set and clear the static IsInitialized
 * flag, and Load returns without restoring anything.
 */
using UnityEngine;

public class Croissants : MonoBehaviour
{
    private void Start()
    {
        Load();
    }

    public void Load()
    {
        if (!CroissantsStorage.IsInitialized)
        {
            return;
        }
    }

    public void Save()
    {
        CroissantsStorage.Save();
    }

    public void ResetProgress()
    {
        CroissantsStorage.Reset();
    }
}
