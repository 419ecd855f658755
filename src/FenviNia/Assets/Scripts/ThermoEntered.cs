/*
 * Flags its own entry on any trigger contact. Once every listed peer has also been entered, it
 * marks the current step complete and sets Completed without advancing the index. An empty list
 * completes on the first contact.
 */
using Template;
using UnityEngine;

namespace ReactionOfMetalsWithWater
{
    public class ThermoEntered : MonoBehaviour
    {
        public bool thermoEntered;

        [SerializeField]
        private ThermoEntered[] te;
        private void OnTriggerEnter(Collider other)
        {
            thermoEntered = true;
            foreach (var item in te)
            {
                if (!item.thermoEntered)
                    return;
            }
            StepsOrderManager.instance.steps[ListInstructionsManager.instance.currentIndex].stepCompleted = true;
            ListInstructionsManager.instance.Completed = true;

        }
    }
}
