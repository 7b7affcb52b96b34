/*
 * Holds croissant progress in static memory only: a topping list created by the static
 * constructor, and an IsInitialized flag that Save sets and Reset clears.
 */
using System.Collections.Generic;

public class CroissantsStorage
{
    public static List<ToppingStorage> Toppings { get; set; }

    public static bool IsInitialized;

    static CroissantsStorage()
    {
        Toppings = new List<ToppingStorage>();
    }

    public static void Save()
    {
        IsInitialized = true;
    }

    public static void Reset()
    {
        IsInitialized = false;
    }

    public static void AddTopping(Topping topping)
    {
        Toppings.Add(topping._topping);
    }

    public static void RemoveTopping(Topping topping)
    {
        // List.Remove deletes only the first equal entry and does nothing when none matches.
        Toppings.Remove(topping._topping);
    }
}
