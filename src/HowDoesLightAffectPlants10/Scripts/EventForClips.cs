/*
 * Counts clip and aluminum actions for the day cycle and completes template steps from those
 * counts. buttonNExtDays is used in pairs, with index pointing at the current pair and
 * OnClickButton moving it to the next.
 */
using Template;
using UnityEngine;
using UnityEngine.UI;

namespace HowDoesLightAffectPlants10
{
    public class EventForClips : MonoBehaviour
    {
        public static EventForClips instance;
        public int count;
        public int maxCount;
        public int countAlum;
        public int maxCountAlum;
        public int stepIndex1;
        public int stepIndex2;
        public GameObject[] buttonNExtDays;
        public int[] stepsToEnableClips;
        int index;
        private void Awake()
        {
            instance = this;
        }

        public void EnableBoxColliderClips(DragGameObject drag)
        {
            foreach (var item in stepsToEnableClips)
            {
                // Drag is unblocked only when the current instruction is one of
                // stepsToEnableClips.
                if (ListInstructionsManager.instance.currentIndex == item)
                {
                    drag.blockDrag = false;
                    break;
                }
            }

            if (ListInstructionsManager.instance.currentIndex == stepIndex1)
            {
                countAlum++;

                // With maxCountAlum 2, the third call at stepIndex1 completes the step, and every
                // later call there completes it again.
                if (countAlum > maxCountAlum)
                {
                    StepsOrderTemplate.instance.SetStepCompleted();
                }
            }
        }

        public void EnableButtonORNext()
        {
            count++;
            if (count > maxCount)
            {
                // Past maxCount the current pair of buttons is shown, except at stepIndex2, where
                // the step is completed and the count restarts.
                if (ListInstructionsManager.instance.currentIndex != stepIndex2)
                {
                    buttonNExtDays[index].SetActive(true);
                    buttonNExtDays[index + 1].SetActive(true);
                }
                else
                {
                    StepsOrderTemplate.instance.SetStepCompleted();
                    count = 0;
                }
            }
        }

        public void OnClickButton()
        {
            index = index + 2;
            count = 0;
        }
    }
}
