/*
 * Checks the option chosen in a dropdown against a list of accepted answer items, one rule per
 * dropdown. A correct, unused answer shows the correct image and hides the wrong one. It also
 * locks the dropdown, marks both the answer item and the rule as used, shows the optional success
 * message and raises onDone. Any other choice shows the wrong image, and an unmatched choice also
 * shows the failure message.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using Template;
using UnityEngine.Events;

namespace ScienceSkillClassification528
{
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
        /// <summary>
        /// The argument is an index into dropDownRules, so each dropdown's change event must pass
        /// its own rule index; an index out of range throws.
        /// </summary>
        public void CheckAnswer(int dropDownRule)
        {
            // A value of -1 or a rule already marked done makes the call do nothing, so a solved
            // dropdown cannot be re-graded.
            if (dropDownRules[dropDownRule].dropdown.value != -1 && !dropDownRules[dropDownRule].done)
            {
                foreach (var item in dropDownRules[dropDownRule].correctAnswers)
                {
                    if (dropDownRules[dropDownRule].dropdown.value == item.index)
                    {
                        // An answer item already used, possibly by another rule listing the same
                        // item, counts as wrong, but no failure message is shown because the
                        // method returns right after.
                        if (!item.completed)
                        {
                            dropDownRules[dropDownRule].correctImage.gameObject.SetActive(true);
                            dropDownRules[dropDownRule].wrongImage.gameObject.SetActive(false);
                            dropDownRules[dropDownRule].dropdown.interactable = false;
                            item.completed = true;
                            dropDownRules[dropDownRule].done = true;
                            // An empty message string skips the robot message but still completes
                            // the rule.
                            if (dropDownRules[dropDownRule].messageFeedbackTrue != string.Empty)
                            {
                                MessageRobot.instance.ShowTextMessageWith(dropDownRules[dropDownRule].messageFeedbackTrue, false, 3f);
                            }
                            dropDownRules[dropDownRule].onDone.Invoke();
                        }
                        else
                        {
                            dropDownRules[dropDownRule].wrongImage.gameObject.SetActive(true);
                        }
                        return;
                    }
                }
                // Reached only when the chosen value matches no accepted item's index.
                dropDownRules[dropDownRule].wrongImage.gameObject.SetActive(true);
                if (dropDownRules[dropDownRule].messageFeedbackFalse != string.Empty)
                {
                    MessageRobot.instance.ShowTextMessageWith(dropDownRules[dropDownRule].messageFeedbackFalse, false, 3f);
                }
            }
        }
    }
}
