using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Class that holds the neccecary data about all the items
/// </summary>
public class StorageContainer
{
    public List<ItemStorage> items;
}


public class Storage : MonoBehaviour
{
    public StorageContainer storage;

    private List<ItemStorage> itemList;


    void Awake()
    {
        itemList = new List<ItemStorage>();
    }

    /// <summary>
    /// Only direct children that have an Item are collected.
    /// </summary>
    public void GetItems()
    {
        storage = new StorageContainer();
        itemList.Clear();

        //Iterates all the items that are currently in the game stored in the canvas.
        foreach (Transform child in this.transform)
        {
            Item tmpItem = child.GetComponent<Item>();

            if (tmpItem != null)
                itemList.Add(tmpItem.GetItemInformation());
        }

        // storage.items is the same list as itemList, so the next GetItems also empties the
        // container returned earlier. Items that have not run Start add null entries.
        storage.items = itemList;
    }
 }
