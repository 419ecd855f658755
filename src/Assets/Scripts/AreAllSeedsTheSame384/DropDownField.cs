/*
 * Checks one rule's dropdown against that rule's accepted answers and shows correct or wrong
 * feedback. A rule locks after its first correct pick: the dropdown stops being interactive, done
 * is set and onDone fires.
 */
using UnityEngine;

namespace AreAllSeedsTheSame384
{
    public class DropDownField : MonoBehaviour
    {
        public DropDownRule[] dropDownRules;

        /// <summary>
        /// dropDownRule is an index into dropDownRules and must be in range.
        /// </summary>
        public void CheckAnswer(int dropDownRule)
        {
            // A value of -1, or a rule that is already done, makes the call do nothing.
            if (dropDownRules[dropDownRule].dropdown.value != -1 && !dropDownRules[dropDownRule].done)
            {
                foreach (var correctAnswers in dropDownRules[dropDownRule].correctAnswers)
                {
                    if (dropDownRules[dropDownRule].dropdown.value == correctAnswers.index)
                    {
                        // An accepted answer already marked completed counts as wrong, so each
                        // accepted index can succeed only once.
                        if (!correctAnswers.completed)
                        {
                            dropDownRules[dropDownRule].correctImage.gameObject.SetActive(true);
                            dropDownRules[dropDownRule].wrongImage.gameObject.SetActive(false);
                            dropDownRules[dropDownRule].dropdown.interactable = false;
                            correctAnswers.completed = true;
                            dropDownRules[dropDownRule].done = true;
                            if (dropDownRules[dropDownRule].messageFeedbackTrue != string.Empty)
                            {
                                Template.MessageRobot.instance.ShowTextMessageWith(dropDownRules[dropDownRule].messageFeedbackTrue, false, 3f);
                            }
                            dropDownRules[dropDownRule].onDone.Invoke();

                        }
                        else
                        {
                            dropDownRules[dropDownRule].wrongImage.gameObject.SetActive(true);
                        }
                        // Returning here skips the wrong-answer message below for any matched
                        // answer.
                        return;
                    }
                }
                // Reached only when no accepted index matches. The wrong image stays visible until
                // a correct pick hides it.
                dropDownRules[dropDownRule].wrongImage.gameObject.SetActive(true);
                if (dropDownRules[dropDownRule].messageFeedbackFalse != string.Empty)
                {
                    Template.MessageRobot.instance.ShowTextMessageWith(dropDownRules[dropDownRule].messageFeedbackFalse, false, 3f);
                }
            }
        }
    }
}
