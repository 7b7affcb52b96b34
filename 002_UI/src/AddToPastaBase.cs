using UnityEngine;
using UnityEngine.UI;

public abstract class AddToPastaBase : MonoBehaviour
{
    // the drop event calls this with the topping dropped on the pastry
    public void OnToppingDropped(Topping topping)
    {
        Transform t = topping.transform;
        topping._topping = new ToppingStorage(t.localPosition, t.localScale.x, topping.GetComponent<Image>().sprite);
        AddTopping(topping);
    }

    protected abstract void AddTopping(Topping topping);
}
