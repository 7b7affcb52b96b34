/*
 * Tints this object's Image through the GameObjectExtensions.SetColor helper.
 */
using UnityEngine;

public class PaintObject : MonoBehaviour
{
    public void SetColor(Color color)
    {
        gameObject.SetColor(color);
    }
}
