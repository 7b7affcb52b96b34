/*
 * Records where an item sits. At Start, Item copies its local position, local x scale and Image
 * sprite into an ItemStorage, and Moved refreshes the position and scale. GetItemInformation
 * returns that same object, so later Moved calls show through references handed out earlier.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemStorage
{
    private Vector3 _position;
    private float _scale;
    private Sprite _sprite;

    public ItemStorage(Vector3 pos, float size, Sprite sprite)
    {
        _position = pos;
        _scale = size;
        _sprite = sprite;
    }

    public Vector3 Position
    {
        get { return _position; }
        set { _position = value; }
    }

    public float Scale
    {
        get { return _scale; }
        set { _scale = value; }
    }

    public Sprite Image
    {
        get { return _sprite; }
        set { _sprite = value; }
    }

}


public class Item : MonoBehaviour
{
    private ItemStorage _storageInfo;

    public Image _image;

    void Start()
    {
        // Only the x component of scale is stored.
        _storageInfo = new ItemStorage(this.transform.localPosition, this.transform.localScale.x, _image.sprite);
    }

    /// <summary>
    /// The sprite is not refreshed here, only position and scale.
    /// </summary>
    public void Moved()
    {
        _storageInfo.Position = this.transform.localPosition;
        _storageInfo.Scale = this.transform.localScale.x;
    }

    /// <summary>
    /// Before Start has run this returns null.
    /// </summary>
    public ItemStorage GetItemInformation()
    {
        return _storageInfo;
    }
}
