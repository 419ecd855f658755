/*
 * Shows every object in ob when the instruction list is completed and hides them otherwise, so
 * each call to Active mirrors the current completion state.
 */
using UnityEngine;
using Template;

namespace LiquidDensity
{
    public class ActiveObjectsWhenCompleted : MonoBehaviour
    {
        public GameObject[] ob;
        public void Active()
        {
            if (ListInstructionsManager.instance.Completed)
            {
                foreach (GameObject item in ob)
                {
                    item.SetActive(true);
                }
            }
            else
            {
                foreach (GameObject item in ob)
                {
                    item.SetActive(false);
                }
            }

        }
    }
}
