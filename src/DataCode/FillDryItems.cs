/*
 * Lets a held item pick up dry material and unload it; it counts as held only between OnMouseDown
 * and OnMouseUp on it. Touching an object named in fillNames while held swaps its fill objects and
 * marks it filled. Touching an object named in emptyNames that has an EmptyDryItem, while filled
 * and held, empties into it. Both outcomes notify EventsManager.FillDryItems when an instance
 * exists.
 */
using UnityEngine;
namespace Template
{
    public class FillDryItems : MonoBehaviour
    {
        public string[] fillNames;
        public string[] emptyNames;
        public GameObject[] activeFillObject;
        public GameObject[] inActiveFillObject;
        [Header("Non Inpector ")]
        public bool isFilled;
        public bool isUnloaded;
        public bool inHand;
        EmptyDryItem emptyDry;
        private void OnTriggerEnter(Collider other)
        {
            if (isInFillNames(other.gameObject.name))
            {
                if (inHand)
                {
                    for (int i = 0; i < activeFillObject.Length; i++)
                    {
                        activeFillObject[i].SetActive(true);
                    }
                    for (int i = 0; i < inActiveFillObject.Length; i++)
                    {
                        inActiveFillObject[i].SetActive(false);
                    }
                    // Filling is not gated on isFilled, so a repeat contact runs it again.
                    isFilled = true;
                    if (EventsManager.instance)
                    {
                        EventsManager.instance.FillDryItems();
                    }
                }
            }

            // Checked after the fill block, so a name in both lists can fill and unload in one
            // contact.
            if (isInEmptyNames(other.gameObject.name))
            {
                // Cached as the last unload target touched.
                emptyDry = other.gameObject.GetComponent<EmptyDryItem>();
                if (emptyDry && isFilled && inHand)
                {
                    emptyDry.Empty();
                    Empty();
                    isUnloaded = true;
                    if (EventsManager.instance)
                    {
                        EventsManager.instance.FillDryItems();
                    }
                }
            }
        }
        bool isInFillNames(string name)
        {
            for (int i = 0; i < fillNames.Length; i++)
            {
                if (name == fillNames[i])
                    return true;
            }
            return false;
        }
        bool isInEmptyNames(string name)
        {
            for (int i = 0; i < emptyNames.Length; i++)
            {
                if (name == emptyNames[i])
                    return true;
            }
            return false;
        }
        private void OnMouseDown()
        {
            inHand = true;
        }
        private void OnMouseUp()
        {
            inHand = false;
        }
        /// <summary>
        /// Clears isFilled and hides activeFillObject; inActiveFillObject is left as it is.
        /// </summary>
        private void Empty()
        {
            isFilled = false;
            for (int i = 0; i < activeFillObject.Length; i++)
            {
                activeFillObject[i].SetActive(false);
            }

        }
    }

   
}
