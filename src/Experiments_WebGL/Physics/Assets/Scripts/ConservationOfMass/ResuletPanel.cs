/*
 * Configures the answer fields of a result panel from RuleInput entries. Active chooses one of two
 * rule arrays, finds the first rule that applies, sets the expected numbers on its fields and
 * makes them editable. Fields of the second array also get an accepted range of ±errorRange and
 * report to CheckAnswers. When all fields of the current try are done, CheckAnswers raises onDone,
 * completes a step and advances currentIndex. currentIndex picks the try rule and, for rules that
 * ask for it, the correct answer every field uses.
 */
using System;
using CalculateWeight;
using Template;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Validate;
using Weight = CalculateWeight.Weight;

namespace ConservationOfMass
{
    public class ResuletPanel : MonoBehaviour
    {
        public float errorRange;
        public Weight weightCompone;
        public RuleInput[] ruleInput;
        public RuleInput[] ruleInputTrys;

        public int currentIndex;

        public void Active(int indexRuleArray)
        {
            // Any index other than 0 selects the try rules.
            RuleInput[] ruleInputs = indexRuleArray == 0 ? ruleInput : ruleInputTrys;


            for (int j = 0; j < ruleInputs.Length; j++)
            {
                //Use count To avoid any wrong answer
                if(ruleInputs[j].useCount)
                {
  
                    // A counted rule needs maxCount calls before it configures anything. For
                    // example, with maxCount 3 the first two calls leave Active entirely, so no
                    // later rule is examined. count stops at maxCount, so every later call goes
                    // on.
                    if (ruleInputs[j].count < ruleInputs[j].maxCount)
                        ruleInputs[j].count++;

                    if(ruleInputs[j].count != ruleInputs[j].maxCount)
                        return;
                }

                // A rule applies if it ignores the step or the current instruction index equals
                // its stepIndex. Only the first rule that applies is handled, then the loop
                // breaks.
                if (ruleInputs[j].checkStepIndex == false || ListInstructionsManager.instance.currentIndex == ruleInputs[j].stepIndex)
                {
                    if (indexRuleArray == 0)
                    {
                        for (int i = 0; i < ruleInputs[j].inputField.Length; i++)
                        {
                            ruleInputs[j].inputField[i].GetComponent<ValidateInputField>().correctNumber =
                                ruleInputs[j].correctAnswer[ruleInputs[j].useCurrentIndexForAnswer ? currentIndex : i];
                            ruleInputs[j].inputField[i].interactable = true;
                        }
                    }
                    else
                    {
                        // In the try branch the fields configured belong to
                        // ruleInputs[currentIndex], not to rule j; rule j only decides whether
                        // configuration happens.
                        for (int i = 0; i < ruleInputs[currentIndex].inputField.Length; i++)
                        {
                            ruleInputs[currentIndex].inputField[i].GetComponent<ValidateInputField>().correctNumber =
                                ruleInputs[currentIndex].correctAnswer[
                                    ruleInputs[currentIndex].useCurrentIndexForAnswer ? currentIndex : i];

                            ruleInputs[currentIndex].inputField[i].GetComponent<ValidateInputField>().minCorrectNumber =
                                ruleInputs[currentIndex].correctAnswer[
                                    ruleInputs[currentIndex].useCurrentIndexForAnswer ? currentIndex : i] - errorRange;

                            ruleInputs[currentIndex].inputField[i].GetComponent<ValidateInputField>().maxCorrectNumber =
                                ruleInputs[currentIndex].correctAnswer[
                                    ruleInputs[currentIndex].useCurrentIndexForAnswer ? currentIndex : i] + errorRange;

                            ruleInputs[currentIndex].inputField[i].GetComponent<ValidateInputField>().done.AddListener(CheckAnswers);
                            ruleInputs[currentIndex].inputField[i].interactable = true;
                        }
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// currentIndex is incremented last, so onDone and the step completion belong to the try
        /// just finished.
        /// </summary>
        void CheckAnswers()
        {
            foreach (var i in ruleInputTrys[currentIndex].inputField)
                if (!i.GetComponent<ValidateInputField>().isDone)
                    return;

            ruleInputTrys[currentIndex].onDone.Invoke(); 
            StepsOrderTemplate.instance.SetStepCompleted();
            currentIndex++;

        }

        /// <summary>
        /// Clears only the rules that choose their answer by currentIndex. It empties the text,
        /// resets the validation state, colour and read-only flag, and locks the fields until
        /// Active enables them again.
        /// </summary>
        public void ResetInputs()
        {
            foreach (var r in ruleInput)
            {
                if (r.useCurrentIndexForAnswer)
                {
                    foreach (var i in r.inputField)
                    {
                        i.text = string.Empty;
                        i.GetComponent<ValidateInputField>().doneEvent = false;
                        i.GetComponent<ValidateInputField>().isDone = false;
                        i.GetComponent<ValidateInputField>().tryNum = 0;
                        i.GetComponent<Image>().color = Color.white;
                        i.interactable = false;
                        i.readOnly = false;
                    }
                }
            }
        }

        /// <summary>
        /// Sets the scale weight to the current try's correct answer for the rule at index.
        /// </summary>
        public void ChangeWeight(int index)
        {
            weightCompone.weight = ruleInput[index].correctAnswer[currentIndex];
        }
    }

    /// <summary>
    /// Settings for one rule. checkStepIndex limits the rule to the instruction step stepIndex.
    /// useCurrentIndexForAnswer makes every field use correctAnswer[currentIndex] instead of its
    /// own position. useCount, with count and maxCount, delays activation.
    /// </summary>
    [Serializable]
    public class RuleInput
    {
        public int stepIndex;
        public TMP_InputField[] inputField;
        public float[] correctAnswer;
        public UnityEngine.Events.UnityEvent onDone;

        public bool checkStepIndex;
        public bool useCurrentIndexForAnswer;
        public bool useCount;
        public int maxCount;
        public int count;
    }
}
