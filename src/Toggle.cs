/*
 * Flips this GameObject between active and inactive each time ToggleActiveState is called.
 */
using UnityEngine;

public class Toggle : MonoBehaviour {

    public void ToggleActiveState()
    {
        gameObject.SetActive(!gameObject.activeSelf);
    }

}
