/*
 * Writes cupcake choices into the static CupcakeStorage. Toppings arrive through the base class
 * hook, and separate methods store the mold, glazing and frosting sprites and the dough type
 * string.
 */
using UnityEngine;

public class AddToCupcake : AddToPastaBase
{
    protected override void AddTopping(Topping topping)
    {
        CupcakeStorage.AddTopping(topping);
    }

    public void AddImage(Sprite sprite)
    {
        CupcakeStorage.cupcakeMold = sprite;
    }

    public void AddGlazing(Sprite sprite)
    {
        CupcakeStorage.glazing = sprite;
    }

    public void AddFrosting(Sprite sprite)
    {
        CupcakeStorage.frosting = sprite;
    }

    public void SetType(string type)
    {
        CupcakeStorage.doughType = type;
    }
}
