/*
 * Shows the drip and marks step 5 done when an object named paperName enters this trigger. Other
 * objects are ignored.
 */
using UnityEngine;
using DG.Tweening;
namespace YeastGrowth_DORDEREN_16
{
    public class EmptySpoon : MonoBehaviour
    {
        public string paperName;
        public GameObject drip;
        public GoNextStep spoon;
        private void OnTriggerEnter(Collider other)
        {
            if (other.gameObject.name != paperName) return;
            drip.SetActive(true);
            StepsOrderManager.instance.SetStepCompleted(5);
        }
    }
}
