/*
 * Checks each SliceOnTrash in onTrash after a slice event. Once every one reports IsInTrash, it
 * completes step 17 and allows step switching again.
 */
using Template;
using UnityEngine;
using UnityEngine.UI;

namespace living_organisms_composed
{
    public class ExperimentManagers : MonoBehaviour
    {

        public static ExperimentManagers instance;
        public SliceOnTrash[] onTrash;

        private void Start()
        {
            instance = this;
        }
        public void NextEvent()
        {
            int t = 0;
            for (int i = 0; i < onTrash.Length; i++)
            {

                if (onTrash[i].IsInTrash)
                {
                    t++;
                }

                // t can reach onTrash.Length only on the last pass, and only if every entry is in
                // the trash. For 3 slices all in the trash, t is 3 at i = 2. An empty array never
                // completes.
                if (t == onTrash.Length)
                {
                    StepsOrderTemplate.instance.SetStepCompleted(17);
                    if (EventsManager.instance)
                    {
                        EventsManager.instance.EnableSwitchStepsOrder();
                    }
                }

            }

        }






    }
}
