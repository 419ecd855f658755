/*
 * Checks answers picked in TMP dropdowns against per-dropdown rules; CheckAnswer takes the
 * position of a rule in dropDownRules. A correct, unused answer locks that dropdown, shows the
 * correct image, marks the rule done and raises its onDone event. A wrong pick shows the wrong
 * image and optional feedback. Correct answers are DropDownItem objects whose completed flag is
 * set when used, so an item referenced by several rules is accepted only by the first rule that
 * picks it.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using UnityEngine.Events;
using Template;

namespace HowDoMattersMixWithWaterToFormMixtures364
{
    /// <summary>
    /// Holds one dropdown's answer key, images and feedback; done blocks further checks once the
    /// rule has been answered correctly.
    /// </summary>
    [System.Serializable]
    public class DropDownRule
    {
        public TMP_Dropdown dropdown;
        public DropDownItem[] correctAnswers;
        public Image correctImage;
        public Image wrongImage;
        public string messageFeedbackTrue;
        public string messageFeedbackFalse;
        public UnityEvent onDone;
        public bool done;
    }
    public class DropDownField : MonoBehaviour
    {
        public DropDownRule[] dropDownRules;


        public void CheckAnswer(int dropDownRule)
        {
            // A value of -1 is skipped, and a rule already done is ignored, so onDone fires at
            // most once per rule.
            if(dropDownRules[dropDownRule].dropdown.value != -1)
            {
                if (!dropDownRules[dropDownRule].done)
                {
                    for (int i = 0; i < dropDownRules[dropDownRule].correctAnswers.Length; i++)
                    {
                        // Compares the selected option position with each item's index; for
                        // example, with indices {1, 3}, a pick of 3 matches the second item.
                        if (dropDownRules[dropDownRule].dropdown.value == dropDownRules[dropDownRule].correctAnswers[i].index)
                        {
                            if (!dropDownRules[dropDownRule].correctAnswers[i].completed)
                            {
                                dropDownRules[dropDownRule].correctImage.gameObject.SetActive(true);
                                dropDownRules[dropDownRule].wrongImage.gameObject.SetActive(false);
                                dropDownRules[dropDownRule].dropdown.interactable = false;
                                dropDownRules[dropDownRule].correctAnswers[i].completed = true;
                                dropDownRules[dropDownRule].done = true;

                                // An empty feedback string skips the robot message.
                                if (dropDownRules[dropDownRule].messageFeedbackTrue != string.Empty)
                                {
                                    MessageRobot.instance.ShowTextMessageWith(dropDownRules[dropDownRule].messageFeedbackTrue, false, 3f);
                                }

                                dropDownRules[dropDownRule].onDone.Invoke();

                            }
                            else
                            {
                                // The option is correct, but its item was already used, so it
                                // counts as wrong without feedback text and the rule stays open.
                                dropDownRules[dropDownRule].wrongImage.gameObject.SetActive(true);
                            }

                            return;
                        }
                    }

                    dropDownRules[dropDownRule].wrongImage.gameObject.SetActive(true);
                    if (dropDownRules[dropDownRule].messageFeedbackFalse != string.Empty)
                    {
                        MessageRobot.instance.ShowTextMessageWith(dropDownRules[dropDownRule].messageFeedbackFalse, false, 3f);
                    }
                }
            }
        }
    }
}
