/*
 * Creates an instance of _prefab under _container at the mouse position, gives its Image _sprite
 * at native size and copies this object's x and y scale onto it.
 */
using UnityEngine;
using UnityEngine.UI;

public class Spawner : MonoBehaviour
{
    public GameObject _prefab;
    public Transform _container;
    public Sprite _sprite;

    public void Spawn()
    {
        GameObject temp = Instantiate(_prefab);
        // Passing false keeps the prefab's local values when it is parented, before the position
        // is set below.
        temp.transform.SetParent(_container, false);
        Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        pos.z = 0;
        temp.transform.position = pos;


        // Local z is zeroed as well, because a world z of 0 need not give local z 0 under an
        // offset or rotated container.
        temp.transform.localPosition = new Vector3(temp.transform.localPosition.x, temp.transform.localPosition.y, 0);

        // The two-argument Vector3 leaves the z scale at 0.
        temp.transform.localScale = new Vector3(this.transform.localScale.x, this.transform.localScale.y);

        Image im = temp.GetComponent<Image>();
        im.sprite = _sprite;
        im.SetNativeSize();
    }

}
