/*
 * Shows or hides every GameObject in items at once with one Active(bool) call.
 */
using UnityEngine;

namespace Template
{
    public class ActiveCollectionOfItems : MonoBehaviour
    {
        public GameObject[] items;

        public void Active(bool active)
        {
            foreach (GameObject item in items)
            {
                item.SetActive(active);
            }
        }
    }
}
