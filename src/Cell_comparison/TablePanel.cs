/*
 * Registers three handlers on the close button, and each runs on every click. A handler acts only
 * while its own instruction (5, 6 or 8) is current. Step five needs its single field to be
 * non-empty. Steps six and eight need every field in their arrays to be non-empty. On success a
 * handler makes the fields read-only, shows the robot's go-next message and marks the instruction
 * complete.
 */
using Template;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Cell_comparison
{
    public class TablePanel : MonoBehaviour
    {
        public TMP_InputField inputField;
        public TMP_InputField[] inputFields;
        public TMP_InputField[] input_Fields;

        public Button closeTablet;
        void Start()
        {
            closeTablet.onClick.AddListener(EventStepFive);
            closeTablet.onClick.AddListener(EventStepSix);
            closeTablet.onClick.AddListener(EventStepEight);
        }

        /// <summary>
        /// Completes instruction 5 once its single field has any text; if the field is empty, the
        /// click is ignored.
        /// </summary>
        public void EventStepFive()
        {
            if(ListInstructionsManager.instance.currentIndex == 5)
            {
                if(inputField.text == string.Empty)
                    return;
                inputField.readOnly = true;
                MessageRobot.instance.ShowTextMessageWithShareDB("NotifyCanGoNext", false, 4);
                ListInstructionsManager.instance.SetComplete();
            }
        }

        public void EventStepSix()
        {
            // count is checked inside the loop, so it can equal the length only on the last pass.
            // With three filled fields it goes 1, 2, 3 and completes at i = 2. One empty field
            // keeps it below the length, and an empty array never enters the loop.
            int count = 0;
            if(ListInstructionsManager.instance.currentIndex == 6)
            {
                for (int i = 0; i < inputFields.Length; i++)
                {
                    if(inputFields[i].text != string.Empty)
                    {
                        count ++;
                    }

                    if(count == inputFields.Length)
                    {
                        foreach (var item in inputFields)
                        {
                            item.readOnly = true;
                        }
                        MessageRobot.instance.ShowTextMessageWithShareDB("NotifyCanGoNext", false, 4);
                        ListInstructionsManager.instance.SetComplete();
                    }
                }

              
            }
        }

        /// <summary>
        /// Uses the same rule as EventStepSix, but for instruction 8 and the input_Fields array.
        /// </summary>
        public void EventStepEight()
        {
            int count = 0;
            if(ListInstructionsManager.instance.currentIndex == 8)
            {
                for (int i = 0; i < input_Fields.Length; i++)
                {
                    if(input_Fields[i].text != string.Empty)
                    {
                        count ++;
                    }

                    if(count == input_Fields.Length)
                    {
                        foreach (var item in input_Fields)
                        {
                            item.readOnly = true;
                        }
                        MessageRobot.instance.ShowTextMessageWithShareDB("NotifyCanGoNext", false, 4);
                        ListInstructionsManager.instance.SetComplete();
                    }
                }

              
            }
        }
    }
}
