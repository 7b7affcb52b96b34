/*
 * Sends toppings added through the base class into the static croissant storage.
 */
using UnityEngine;

public class AddToCroissants : AddToPastaBase
{
    protected override void AddTopping(Topping topping)
    {
        CroissantsStorage.AddTopping(topping);
    }
}
