/*
 * When a collider whose GameObject name equals nameObject enters the trigger, it swaps knots[0]
 * for knots[1] and completes the current step.
 */
using UnityEngine;

namespace Symbiosis
{
    public class CutKnot : MonoBehaviour
    {
        [SerializeField] string nameObject;
        [SerializeField] GameObject[] knots;

        void OnTriggerEnter(Collider other)
        {
            if (other.gameObject.name == nameObject)
            {
                knots[0].SetActive(false);
                knots[1].SetActive(true);
                StepsOrderManager.instance.SetStepCompleted();
            }
        }
    }
}
