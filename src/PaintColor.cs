/*
 * Holds one Color set in the Inspector; it has no behaviour.
 */
using UnityEngine;

public class PaintColor : MonoBehaviour
{
    public Color color;
}
