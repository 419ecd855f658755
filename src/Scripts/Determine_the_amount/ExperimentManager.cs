/*
 * Drives the checks and unlocks for one experiment. The methods read which instruction is current
 * and whether it is done, count wire balls and fixed tubes, and re-arm the ruler. Most pieces come
 * in pairs, one per language. SettingsManager.LanguageIndex picks the set: 0 selects the plain
 * arrays and any other value selects the EN ones. Completion is reported to
 * ListInstructionsManager, MessageRobot and EventsManager.
 */
using Template;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Validate;

namespace Determine_the_amount
{
    public class ExperimentManager : MonoBehaviour
    {
        public GameObject[] wireBalls;
        public GameObject[] tubes;
        public GameObject ruler;
        /// <summary>
        /// The two ValidateInputField arrays are indexed like the ruler's fixObjectData, so they
        /// must be at least that long.
        /// </summary>
        public ValidateInputField[] validateInputFields;
        public ValidateInputField[] validateInputFieldsEN;
        public TMP_InputField[] inputFields;
        public TMP_InputField[] inputFieldsEN;
        public Button tweentyFourButton;
        public Button tweentyFourButtonEN;

        public void AllBallsActive()
        {
            // The count is compared inside the loop, so it can equal the length only on the last
            // pass and only if every ball is active. With four balls and one inactive the count
            // stops at three and nothing fires. An empty array does nothing.
            int count = 0;
            for (int i = 0; i < wireBalls.Length; i++)
            {
                if (wireBalls[i].activeInHierarchy)
                {
                    count++;
                }
                if (count == wireBalls.Length)
                {
                    ListInstructionsManager.instance.SetComplete();
                    MessageRobot.instance.ShowTextMessageWithShareDB("NotifyCanGoNext", false, 4f);
                    EventsManager.instance.EnableSwitchStepsOrder();
                }
            }
        }

        public void EnabledTubes()
        {
            // Tubes are unlocked only while instruction 13 is current and not yet completed.
            if (ListInstructionsManager.instance.currentIndex == 13 && !ListInstructionsManager.instance.Completed)
            {
                foreach (GameObject item in tubes)
                {
                    item.GetComponent<BlockDragObjects>().UnBlockDarg();
                }
            }
        }

        public void AllTubesFixed()
        {
            int count = 0;
            for (int i = 0; i < tubes.Length; i++)
            {
                // Only the first fix slot of each tube is checked.
                if (tubes[i].GetComponent<FixObjectV1>().fixObjectData[0].isFixed)
                {
                    count++;
                }
                // The Button fields are enabled only once every tube is fixed, and both language
                // versions are enabled together.
                if (count == tubes.Length)
                {
                    tweentyFourButton.interactable = true;
                    tweentyFourButtonEN.interactable = true;
                }
            }
        }

        public void ResetRuler()
        {
            ruler.GetComponent<RepostionObject>().activeRepostion = true;
            ruler.GetComponent<DragGameObject>().blockDrag = false;
            ruler.GetComponent<Collider>().enabled = true;
            ruler.GetComponent<ObjectHight>().enabled = true;
            // The fix slots are walked so that a slot whose matching input field is already
            // validated stays fixed. Every other slot is freed so the ruler can be placed there
            // again.
            for (int i = 0; i < ruler.GetComponent<FixObjectV1>().fixObjectData.Length; i++)
            {
                if (SettingsManager.instance.LanguageIndex == 0)
                {
                    if (!validateInputFields[i].isDone)
                    {
                        ruler.GetComponent<FixObjectV1>().fixObjectData[i].isFixed = false;
                    }
                }
                else
                {
                    if (!validateInputFieldsEN[i].isDone)
                    {
                        ruler.GetComponent<FixObjectV1>().fixObjectData[i].isFixed = false;
                    }
                }
            }
        }

        public void InputEnabled()
        {
            // The fields open only at instruction 17 before it is completed, and only the set for
            // the current language.
            if (ListInstructionsManager.instance.currentIndex == 17 && !ListInstructionsManager.instance.Completed)
            {
                if (SettingsManager.instance.LanguageIndex == 0)
                {
                    foreach (TMP_InputField item in inputFields)
                    {
                        item.interactable = true;
                    }
                }
                else
                {
                    foreach (TMP_InputField item in inputFieldsEN)
                    {
                        item.interactable = true;
                    }
                }
            }
        }
    }
}
