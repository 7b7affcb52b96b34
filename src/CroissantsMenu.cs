/*
 * Updates the croissant entry on the main menu through base class hooks. On load, a saved recipe
 * swaps the placeholder for the completed visuals. Reset restores the placeholder and empties the
 * toppings, and a click clears the saved flag.
 */
using UnityEngine;

public class CroissantsMenu : MainMenuRecipeBase
{
    protected override void OnLoad()
    {
        Debug.Log("CroissantsStorage IsInitialized: " + CroissantsStorage.IsInitialized);
        if (CroissantsStorage.IsInitialized)
        {
            dummy.SetActive(false);
            complete.SetActive(true);
            tick.SetActive(true);
        }
    }

    protected override void OnReset()
    {
        dummy.SetActive(true);
        complete.SetActive(false);
        tick.SetActive(false);
        CroissantsStorage.Toppings = new System.Collections.Generic.List<ToppingStorage>();
    }

    protected override void OnClicked()
    {
        CroissantsStorage.Reset();
    }
}
