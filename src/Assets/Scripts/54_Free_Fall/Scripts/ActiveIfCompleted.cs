/*
 * Whenever enabled, shows or hides two object groups while the step after the current instruction
 * is still unfinished.
 */
using UnityEngine;

namespace FreeFall
{
    public class ActiveIfCompleted : MonoBehaviour
    {
        public GameObject[] active;
        public GameObject[] inActive;

        bool status  = true;
        
        public void OnEnable()
        {
            Active();
        }

        public void Active()
        {
            // Captures the flag before clearing it: the first call shows active and hides
            // inActive, and every later call reverses that.
            var st = status;
            status = false;
            if(StepsOrderManager.instance.steps[Template.ListInstructionsManager.instance.currentIndex + 1].stepCompleted == false)
            {
                foreach (var item in active)
                {
                    item.SetActive(st);
                }
                foreach (var item in inActive)
                {
                    item.SetActive(!st);
                }
            }
        }
    }
}
