/*
 * Handles polishing on the leaf, and reacts only while the current step is RepeatePrv. A collider
 * named "brush" starts a two-second wait, after which activeObject is shown if leaf.rotateLeaf is
 * true at that moment. A later collider named "Tong" swaps polishDrip[0] for polishDrip[1].
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace StomataLeaf
{
    public class LeafManager : MonoBehaviour
    {
        public GameObject[] polishDrip;
        public GameObject activeObject;
        public GameObject tongModel;
        public RotateLeaf leaf;
        private bool polishComplete = false;

        void OnTriggerEnter(Collider other)
        {
            if (StepsOrderManager.instance.CheckTheCurrentStep(EventStepType.RepeatePrv))
            {
                if (other.gameObject.name == "brush")
                {
                    StartCoroutine(PolishStep());
                    // This flag is set at once, not after the wait, so the Tong can swap the drips
                    // during those two seconds.
                    polishComplete = true;
                }
                if (other.gameObject.name == "Tong" && polishComplete)
                {
                    polishDrip[0].SetActive(false);
                    polishDrip[1].SetActive(true);
                }
            }
        }
        private IEnumerator PolishStep()
        {
            yield return new WaitForSeconds(2f);
            if (leaf.rotateLeaf)
            {
                activeObject.SetActive(true);
            }
        }
    }
}
