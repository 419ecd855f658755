/*
 * Each click rotates the tap by rotationIncrment over 1 s. When the rotation ends, the water
 * starts and the step is reported if its type is eventStepType1. The first click sets firstDone
 * and later clicks set secoundDone. A click is ignored only while the current step is the one
 * already done. clickedBefore means the menometers start from the second finished rotation onward.
 */
using DG.Tweening;
using UnityEngine;
using Template;

namespace FluidFlow
{
    public class Sink : MonoBehaviour
    {

        // ضغط الحنفيات لتخرج الماء
     
        public int stepIndexFirst;
        /// <summary>
        /// While this step is current and secoundDone is set, clicks are ignored.
        /// </summary>
        public int stepIndexSecound;
        public EventStepType eventStepType1;
        public Vector3 rotationIncrment;
        bool firstDone;
        bool secoundDone;

        /// <summary>
        /// False until the first rotation ends. After that, every finished rotation calls Bla.
        /// </summary>
        public bool clickedBefore;

    

        // Start is called before the first frame update
        void Start()
        {

        }

        private void OnMouseDown()
        {
            // اذا ضغطت على الحنفيات في الخطوة الصحيحة .. ويتم نسيجيل الخطوة كمكتملة 
            if (ListInstructionsManager.instance.currentIndex == stepIndexFirst && firstDone)
            {
                return;
            }

            if (ListInstructionsManager.instance.currentIndex == stepIndexSecound && secoundDone)
            {
                return;
            }

            // Clicks at any other step index still rotate the tap, because the guards above check
            // only the two configured steps.
            if (!firstDone)
            {
                firstDone = true;
            }
            else
            {
                secoundDone = true;
            }
            // Adds to the current angles, so each click turns the tap a further rotationIncrment.
            Vector3 rot = transform.rotation.eulerAngles + rotationIncrment;
            transform.DORotate(rot, 1).OnComplete(()=> 
            {
                ExpManager.instance.TurnOnWater();
                StepsOrderManager.instance.SetStepCompleted(eventStepType1);
                if (clickedBefore)
                {
                    MenometerManager.instance.Bla();
                   
                }
                clickedBefore = true;

            });
            


        }
    }
}
