/*
 * Completes the step numbered by stepIndex in this scene's steps order manager when GoNext is
 * called.
 */
using UnityEngine;
using Template;

namespace Electroplating
{
    public class StepCompleted : MonoBehaviour
    {
        public int stepIndex;
        public void GoNext(){
            StepsOrderManager.instance.SetStepCompleted(stepIndex);
        }
    }
}
