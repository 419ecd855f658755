/*
 * Offers a parameterless method that forwards to the StepsOrderManager singleton's
 * RemoveCompleted.
 */
using UnityEngine;


namespace LiquidDensity
{
    public class RemoveSubStepCompleted : MonoBehaviour
    {
        public void RemoveCompleted()
        {
            StepsOrderManager.instance.RemoveCompleted();
        }
    }
}
