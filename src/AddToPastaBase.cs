using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A subclass sees each topping only once, on its first drop, after _topping has been created, so
/// AddTopping can read it.
/// </summary>
public abstract class AddToPastaBase : MonoBehaviour
{
    // the drop event calls this with the topping dropped on the pastry;
    // a topping already stored is updated, as Item.Moved does, and not added again
    public void OnToppingDropped(Topping topping)
    {
        Transform t = topping.transform;
        Sprite sprite = topping.GetComponent<Image>().sprite;
        if (topping._topping != null)
        {
            topping._topping.Position = t.localPosition;
            topping._topping.Scale = t.localScale.x;
            topping._topping.Image = sprite;
            return;
        }
        topping._topping = new ToppingStorage(t.localPosition, t.localScale.x, sprite);
        AddTopping(topping);
    }

    protected abstract void AddTopping(Topping topping);
}
