/*
 * Rebuilds the stored croissant toppings on Start. Each ToppingStorage entry becomes a prefab
 * instance under the container, is initialized with that entry and is moved to its position.
 */
using System.Collections.Generic;
using UnityEngine;

public class LoadCroissants : MonoBehaviour
{
    [SerializeField]
    private GameObject _prefab;

    [SerializeField]
    private Transform _container;

    private List<Topping> _toppingList;

    private void Start()
    {
        _toppingList = new List<Topping>();
        Load();
    }


    public void Load()
    {
        if (CroissantsStorage.Toppings == null)
        {
            return;
        }

        foreach (var topping in CroissantsStorage.Toppings)
        {
            var currentGameObject = Instantiate(_prefab);
            // Passing false keeps the prefab's local values, so the localPosition set below is
            // relative to the container.
            currentGameObject.transform.SetParent(_container, false);
            var newTopping = currentGameObject.GetComponent<Topping>();
            newTopping.Initialization(topping);
            // GetPosition is read only after Initialization has received the stored entry.
            currentGameObject.transform.localPosition = newTopping.GetPosition();
            _toppingList.Add(newTopping);
        }
    }
}
