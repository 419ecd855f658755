/*
 * When the named object enters this trigger, hides the ice object whose position in icesValues
 * equals the spoon item's currentIndex. For example, currentIndex 2 hides only icesValues[2], and
 * an index outside the array hides nothing.
 */
using UnityEngine;

namespace StateOfMatter_DORDEREN_20
{
    public class DeActiveIce : MonoBehaviour
    {
        public string otherName;
        public Template.SimpleEmptySpoonItem simpleEmptySpoonItem;
        public GameObject[] icesValues;

        private void OnTriggerEnter(Collider other)
        {
            if (other.gameObject.name == otherName)
            {
                for (int i = 0; i < icesValues.Length; i++)
                {
                    if (simpleEmptySpoonItem.currentIndex == i)
                    {                     
                            icesValues[i].SetActive(false);
                    }
                }
            }
        }
    }
}
