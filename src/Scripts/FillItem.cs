/*
 * Empties a container by one step per SetFillAmount call. Each call lowers fillAmount by
 * ammountEmpty, hides up to piceValue still-active fill objects in array order, and shows the
 * other objects.
 */
using UnityEngine;

namespace Template
{
    public class FillItem : MonoBehaviour
    {
        [Header("Inspector Values")]
        public float fillAmount;
        public GameObject[] fillObjects;
        public GameObject fillOtherObjects;
        public GameObject[] activeOtherObjects;
        public float ammountEmpty;

        [Tooltip("value represent how many index of array should be removed every empty")]
        public int piceValue;


        public void SetFillAmount()
        {
            // Nothing happens once fillAmount is zero or below. The last step may take it
            // negative.
            if (fillAmount > 0)
            {
                fillAmount -= ammountEmpty;
                // Already hidden entries are skipped. With piceValue 2 and entries 0 and 1 hidden,
                // entries 2 and 3 are turned off.
                for (int i = 0, removed = 0; i < fillObjects.Length && removed < piceValue; i++)
                {
                    if (fillObjects[i].activeSelf)
                    {
                        fillObjects[i].SetActive(false);
                        removed++;
                    }
                }

                fillOtherObjects.SetActive(true);
                foreach(GameObject item in activeOtherObjects)
                {
                    item.SetActive(true);
                }
            }
        }
    }
}
