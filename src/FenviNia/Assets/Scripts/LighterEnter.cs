/*
 * When an object with the configured tag enters the trigger, this switches on the fire object if
 * one is assigned and marks this object's StepData part as finished.
 */
using UnityEngine;

namespace ReactionOfMetalsWithWater
{
    public class LighterEnter : MonoBehaviour
    {
        [SerializeField]
        private GameObject fire;
        [SerializeField]
        private string reffTag;

        private StepData stepData;
        private void Awake()
        {
            stepData = GetComponent<StepData>();
        }

        private void OnTriggerEnter(Collider other)
        {
            if (!other.gameObject.CompareTag(reffTag))
                return;

            if (fire)
            {
                fire.SetActive(true);
            }

            stepData.finshedPart = true;
        }
    }
}
