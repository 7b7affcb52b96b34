/*
 * Keeps one cupcake's state in static fields shared across scenes: the chosen sprites and dough,
 * the saved toppings, and a flag that Save sets and Reset clears.
 */
using System.Collections.Generic;
using UnityEngine;

public class CupcakeStorage
{
    public static List<ToppingStorage> Toppings = new List<ToppingStorage>();
    public static Sprite cupcakeMold, glazing, frosting;
    public static string doughType;

    public static bool IsInitialized;

    public static void Save()
    {
        IsInitialized = true;
    }

    public static void Reset()
    {
        // Reset clears only the flag and the toppings; the sprites and doughType keep their
        // values.
        IsInitialized = false;
        Toppings.Clear();
    }

    public static void AddTopping(Topping topping)
    {
        Toppings.Add(topping._topping);
    }
}
