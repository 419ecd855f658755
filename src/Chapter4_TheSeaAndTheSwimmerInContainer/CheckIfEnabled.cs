/*
 * Completes the current step through StepsOrderManager only when other is active itself, whatever
 * the state of its parents.
 */
using UnityEngine;

namespace Net2
{
    public class CheckIfEnabled : MonoBehaviour
    {
        [SerializeField] private GameObject other;
        public void Check()
        {
            if (other.activeSelf)
            {
                StepsOrderManager.instance.SetStepCompleted();
            }
        }
    }
}
