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
            if (fillAmount > 0)
            {
                fillAmount -= ammountEmpty;
                for (int i = 0; i < piceValue; i++)
                {
                    if (i <= piceValue)
                    {
                        fillObjects[i].SetActive(false);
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
