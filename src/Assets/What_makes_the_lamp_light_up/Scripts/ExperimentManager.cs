/*
 * Watches three sets of wire FixObjectV1 components and reacts when a whole set is fixed. A
 * complete first set completes step 4, the third set completes step 11, and the second set lights
 * the bulb by swapping its material, showing the light spot and raising onLightOn. Each check
 * reads only fixObjectData[0] of every wire and recounts from zero, so it must be called again
 * after a wire changes state. GoNext finishes the current instruction, shows a notice and enables
 * step switching.
 */
using UnityEngine;
using UnityEngine.Events;

namespace What_makes_the_lamp_light_up
{
    public class ExperimentManager : MonoBehaviour
    {
        public Template.FixObjectV1[] wiresFixObject;
        public Template.FixObjectV1[] wiresSeconedFixObject;
        public Template.FixObjectV1[] wiresTheedFixObject;
        public Renderer bulb;
        public Material lightingMateril;
        public GameObject lightSpot;
        public UnityEvent onLightOn;

        public void AllWiresFixed()
        {
            int isFixedCount = 0;
            for (int i = 0; i < wiresFixObject.Length; i++)
            {
                if (wiresFixObject[i].fixObjectData[0].isFixed)
                {
                    isFixedCount++;

                }
                // The count can equal the array length only on the last pass, so each call fires
                // at most once, and never for an empty array.
                if (isFixedCount == wiresFixObject.Length)
                {
                    Template.StepsOrderTemplate.instance.SetStepCompleted(4);
                }
            }
        }
        public void AllTheredWiresFixed()
        {
            int isFixedCount = 0;
            for (int i = 0; i < wiresTheedFixObject.Length; i++)
            {
                if (wiresTheedFixObject[i].fixObjectData[0].isFixed)
                {
                    isFixedCount++;

                }
                // Same rule as the first set: every third-set wire must be fixed at the moment of
                // the call.
                if (isFixedCount == wiresTheedFixObject.Length)
                {
                    Template.StepsOrderTemplate.instance.SetStepCompleted(11);
                }
            }
        }
        public void AllSeconedWiresFixed()
        {
            int isFixedCount = 0;
            for (int i = 0; i < wiresSeconedFixObject.Length; i++)
            {
                if (wiresSeconedFixObject[i].fixObjectData[0].isFixed)
                {
                    isFixedCount++;

                }
                // Lighting is not undone here, so a later call with every wire fixed repeats the
                // material swap and invokes onLightOn again.
                if (isFixedCount == wiresSeconedFixObject.Length)
                {
                    bulb.material = lightingMateril;
                    lightSpot.SetActive(true);
                    onLightOn.Invoke();
                }
            }
        }
        public void GoNext()
        {
            Template.ListInstructionsManager.instance.SetComplete();
            Template.MessageRobot.instance.ShowTextMessageWithShareDB("NotifyCanGoNext", false, 4f);
            // Step switching is enabled only when an EventsManager instance exists.
            if (Template.EventsManager.instance)
            {
                Template.EventsManager.instance.EnableSwitchStepsOrder();
            }
        }
    }
}
