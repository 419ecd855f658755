/*
 * The first time the object named objectName enters the trigger, swaps the old rope for the new
 * one, completes step 7 and reactivates all interaction tools. ropeAdded keeps later entries from
 * repeating this.
 */
using UnityEngine;

namespace Halite_formation_mechanism
{
    public class RopeEvent : MonoBehaviour
    {
        public string objectName;
        public GameObject oldRope;
        public GameObject newRope;
        private bool ropeAdded;
        
        private void OnTriggerEnter(Collider other)
        {
            if (other.gameObject.name == objectName && !ropeAdded)
            {
                oldRope.SetActive(false);
                newRope.SetActive(true);
                Template.StepsOrderTemplate.instance.SetStepCompleted(7);
                ropeAdded = true;
                Template.InteractionTools.instance.ActiveAll();
            }
        }
    }
}
