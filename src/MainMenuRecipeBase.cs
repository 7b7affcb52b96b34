/*
 * Forwards Unity's Start, the reset and the button click to the three abstract hooks that each
 * recipe subclass implements.
 */
using UnityEngine;

public abstract class MainMenuRecipeBase : MonoBehaviour
{
    public GameObject dummy, complete, tick;

    private void Start()
    {
        OnLoad();
    }

    // the menu's reset
    public void ResetProgress()
    {
        OnReset();
    }

    // the recipe's button
    public void Clicked()
    {
        OnClicked();
    }

    protected abstract void OnLoad();
    protected abstract void OnReset();
    protected abstract void OnClicked();
}
