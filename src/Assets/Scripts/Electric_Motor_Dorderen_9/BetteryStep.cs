/*
 * Completes the current step once, on the first GoNext, and switches off this object's
 * ObjectHight. Further calls do nothing because isDone stays true.
 */
using Template;
using UnityEngine;

namespace ElectricMotor
{
    public class BetteryStep : MonoBehaviour
    {
        bool isDone;
        public void GoNext()
        {
            if (!isDone)
            {
                this.GetComponent<ObjectHight>().enabled = false;
                StepsOrderManager.instance.SetStepCompleted();
                isDone = true;
            }
        }
    }
}
