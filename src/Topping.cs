using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The saved state of a topping: what an Item keeps (position, scale, sprite).
/// </summary>
public class ToppingStorage : ItemStorage
{
    public ToppingStorage(Vector3 pos, float size, Sprite sprite) : base(pos, size, sprite)
    {
    }
}


public class Topping : MonoBehaviour
{
    public ToppingStorage _topping;

    public void Initialization(ToppingStorage topping)
    {
        _topping = topping;
        // Only x and y take the stored scale; z stays 1 so the flat UI image is not scaled in
        // depth.
        this.transform.localScale = new Vector3(topping.Scale, topping.Scale, 1);
        GetComponent<Image>().sprite = topping.Image;
    }

    /// <summary>
    /// Reads _topping, so Initialization must run first.
    /// </summary>
    public Vector3 GetPosition()
    {
        return _topping.Position;
    }
}
