/*
 * Checks a number typed into the attached input field against the balance's current weight or
 * mass. A wrong try colours the field red, and finishing colours it green. A correct answer, or
 * reaching maxNum tries, fills the field with the correct value and locks it. When all
 * otherValidate fields are done too, the step data is advanced and the balance's end-of-weighing
 * event fires. ReWeight steps need two such completions, tracked by a static flag.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Template;
namespace MassAndWeight63
{
    public class ValidateForInput : MonoBehaviour
    {
        public ValidateForInput[] otherValidate;
        [SerializeField] int tryNum;
        [SerializeField] int maxNum;
        [SerializeField] bool isWeight;
        public bool isDone;
        [SerializeField] float waitTime;
        /// <summary>
        /// Static, so it is shared by every ValidateForInput. Destroying any instance resets it to
        /// false.
        /// </summary>
        [SerializeField] static bool towOpe;
        bool pass = true;
        TMP_InputField tMP_InputField;
        Image image;
        void Awake()
        {
            tMP_InputField = GetComponent<TMP_InputField>();
            image = GetComponent<Image>();
        }

        void Start()
        {
            tMP_InputField.onEndEdit.AddListener(Validate);
        }

        void OnDestroy()
        {
            towOpe = false;
        }
        void Validate(string textNum)
        {
            // Text that does not parse, a finished field, or used-up tries are ignored without
            // counting a try.
            if (float.TryParse(textNum, out float val) && !isDone && tryNum < maxNum)
            {
                tryNum++;
                if (isWeight)
                {
                    // Weight accepts a range from currentWeight floored to one decimal up to its
                    // next whole number, e.g. 2.94 accepts 2.9 through 3.
                    if ((float)(Mathf.Floor(Balance.instance.currentWeight * 10f) / 10f) <= val && Mathf.Ceil(Balance.instance.currentWeight) >= val)
                    {
                        Done();
                    }
                    else
                    {
                        RobotWithChecker();
                    }
                }
                else
                {
                    // Mass must match exactly as a float.
                    if (Balance.instance.currentMass == val)
                    {
                        Done();
                    }
                    else
                    {
                        RobotWithChecker();
                    }
                }
            }
        }
        void RobotWithChecker()
        {
            MessageRobot.instance.ShowTextMessageWith("AnswerNotCorrectText", false, 0.5f);
            image.color = Color.red;
            if (tryNum >= maxNum)
            {
                Done();
            }
        }

        void Done()
        {
            isDone = true;
            string value = isWeight ? Balance.instance.currentWeight.ToString() : Balance.instance.currentMass.ToString();
            tMP_InputField.onEndEdit.RemoveListener(Validate);
            // Invoked after Validate is removed, so other listeners receive the correct value
            // without this field checking it again.
            tMP_InputField.onEndEdit.Invoke(value);
            tMP_InputField.text = value;
            // Any sibling that is still unfinished keeps the step advance and the balance end from
            // firing. The last of the group to finish does both.
            foreach (ValidateForInput item in otherValidate)
            {
                if (!item.isDone)
                {
                    pass = false;
                    break;
                }
            }
            if (pass)
            {
                if (StepsOrderManager.instance.CurrentEvventType() == EventStepType.ReWeight)
                {
                    // In a ReWeight step, the first qualifying completion only sets the flag, and
                    // the second one advances the step.
                    if (towOpe)
                    {
                        NextStep(Balance.instance.stepDataArray);
                    }
                    else
                    {
                        towOpe = true;
                    }
                }
                else
                {
                    NextStep(Balance.instance.stepDataArray);
                }
                Balance.instance.onWeightEnd.Invoke();
            }
            image.color = Color.green;
            tMP_InputField.readOnly = true;
        }

        void NextStep(StepDataArray stepDataArray)
        {
            StepData stepData = stepDataArray.getStepData();
            // Advances only when the entry matches the current instruction and is not yet ended.
            // The entry is then marked ended, so getStepData moves past it on the next call.
            if (ListInstructionsManager.instance.currentIndex == stepData.stepIndex && !stepData.isEnd)
            {
                StepsOrderManager.instance.SetStepCompleted(stepData.eventStepType, stepData.stepIndex);
                stepDataArray.getStepData().isEnd = true;
            }
        }
    }
}
