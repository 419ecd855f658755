using UnityEngine;

namespace Bacteria_310
{
    public class GoNextEvent : MonoBehaviour
    {
        /// <summary>
        /// Passes the given index to StepsOrderManager.
        /// </summary>
        public void GoNext(int stepIndex) {

            StepsOrderManager.instance.SetStepCompleted(stepIndex);

        }
    }
}
