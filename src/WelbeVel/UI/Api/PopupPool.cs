using System.Collections.Generic;
using UnityEngine;

namespace WelbeVel.UI.Api
{
    /// <summary>
    /// Recycles popup elements made from one prefab
    /// </summary>
    public class PopupPool<T> where T : MonoBehaviour
    {
        private readonly T prefab;
        private readonly Queue<T> pool = new Queue<T>();

        public PopupPool(T prefab)
        {
            this.prefab = prefab;
        }

        /// <summary>
        /// Gives back a pooled element after making it active again, or a new copy of the prefab
        /// when the queue holds none.
        /// </summary>
        public T Dequeue()
        {
            while (pool.Count > 0)
            {
                T item = pool.Dequeue();
                if (item != null)   // a pooled element lost with its scene is not reused
                {
                    item.gameObject.SetActive(true);
                    return item;
                }
            }
            return Object.Instantiate(prefab);
        }

        /// <summary>
        /// Each call adds one entry, so enqueue an element once.
        /// </summary>
        public void Enqueue(T item)
        {
            item.gameObject.SetActive(false);
            pool.Enqueue(item);
        }
    }
}
