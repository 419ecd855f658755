/*
 * Runs the balance for the tension-force weights. An IronWeights object named otherName that
 * enters the trigger while being dragged and not done is recorded. Its weight picks which pair of
 * input fields to reveal for the current language, and an animator trigger named after its mass is
 * played. TakeAnotherBalance looks for a validator pair that is fully done, returns the weight,
 * resets the balance and reports step completion. isTrigger and isUsed block another weight until
 * that reset, and the three isChecked flags record which weights have been handled.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.Events;
namespace TensionForce_JO_63
{
    public class BalanceWeights : MonoBehaviour
    {
        public static BalanceWeights instance;
        public UnityEvent onWeightStart;
        [SerializeField] string otherName;
        [SerializeField] GameObject[] inputs;
        [SerializeField] Validate.ValidateInputField[] validates;
        public bool isUsed;
        public float currentWeight;
        public float currentMass;
        /// <summary>
        /// Holds the last weight placed. TakeAnotherBalance calls GetWeights on it, so a weighing
        /// has to set it first.
        /// </summary>
        IronWeights weight;
        Animator animator;
        /// <summary>
        /// isTrigger and isUsed are set together when weighing starts and are cleared together a
        /// frame later in ResetTrigger.
        /// </summary>
        bool isTrigger, isChecked_1, isChecked_2, isChecked_3;
        void Awake()
        {
            instance = this;
            animator = GetComponent<Animator>();
        }

        void OnTriggerEnter(Collider other)
        {
            if (isTrigger) return;
            if (other.name.Equals(otherName) && !isUsed)
            {
                weight = other.GetComponent<IronWeights>();
                if (other.GetComponent<Template.DragGameObject>().isDraging && !weight.isDone)
                {
                    onWeightStart.Invoke();
                    isUsed = true; isTrigger = true;
                    currentWeight = weight.currentWeight;
                    currentMass = weight.currentMass;
                    // Language 0 uses inputs 0 to 5 and language 1 uses inputs 6 to 11, two per
                    // weight in the order 0.98, 1.96 and 2.94 N.
                    if (Template.SettingsManager.instance.LanguageIndex == 0)
                    {
                        switch (weight.currentWeight)
                        {
                            // The float cases match exactly, so any other value reveals no fields
                            // but still plays the animation.
                            case 0.98f:
                                inputs[0].SetActive(true); inputs[1].SetActive(true);
                                break;
                            case 1.96f:
                                inputs[2].SetActive(true); inputs[3].SetActive(true);
                                break;
                            case 2.94f:
                                inputs[4].SetActive(true); inputs[5].SetActive(true);
                                break;
                            default:
                                break;
                        }
                    }
                    if (Template.SettingsManager.instance.LanguageIndex == 1)
                    {
                        switch (weight.currentWeight)
                        {
                            case 0.98f:
                                inputs[6].SetActive(true); inputs[7].SetActive(true);
                                break;
                            case 1.96f:
                                inputs[8].SetActive(true); inputs[9].SetActive(true);
                                break;
                            case 2.94f:
                                inputs[10].SetActive(true); inputs[11].SetActive(true);
                                break;
                            default:
                                break;
                        }
                    }
                    // The mass is formatted with one decimal in invariant culture, e.g. 0.2 gives
                    // "0.2", and the animator must define a trigger with that name.
                    animator.SetTrigger(currentMass.ToString("0.0", CultureInfo.InvariantCulture));
                }
            }
        }

        /// <summary>
        /// Each weight's validator pair is checked independently. Its isChecked flag skips it once
        /// it has been handled, so each pair finishes a weighing only once.
        /// </summary>
        public void TakeAnotherBalance()
        {
            if (Template.SettingsManager.instance.LanguageIndex == 0)
            {
                if (validates[0].isDone && validates[1].isDone && !isChecked_1)
                {
                    // The weight handed back is always the last one placed, whichever pair just
                    // finished.
                    weight.GetWeights();
                    StartCoroutine(ResetTrigger());
                    isChecked_1 = true;
                    StartCoroutine(GoNext());
                }
                if (validates[2].isDone && validates[3].isDone && !isChecked_2)
                {
                    weight.GetWeights();
                    StartCoroutine(ResetTrigger());
                    isChecked_2 = true;
                    StartCoroutine(GoNext());
                }
                if (validates[4].isDone && validates[5].isDone && !isChecked_3)
                {
                    weight.GetWeights();
                    StartCoroutine(ResetTrigger());
                    isChecked_3 = true;
                    StartCoroutine(GoNext());
                }
            }
            if (Template.SettingsManager.instance.LanguageIndex == 1)
            {
                if (validates[6].isDone && validates[7].isDone && !isChecked_1)
                {
                    weight.GetWeights();
                    StartCoroutine(ResetTrigger());
                    isChecked_1 = true;
                    StartCoroutine(GoNext());
                }
                if (validates[8].isDone && validates[9].isDone && !isChecked_2)
                {
                    weight.GetWeights();
                    StartCoroutine(ResetTrigger());
                    isChecked_2 = true;
                    StartCoroutine(GoNext());
                }
                if (validates[10].isDone && validates[11].isDone && !isChecked_3)
                {
                    weight.GetWeights();
                    StartCoroutine(ResetTrigger());
                    isChecked_3 = true;
                    StartCoroutine(GoNext());
                }
            }
        }

        /// <summary>
        /// Waits until the end of the frame, then frees the balance and plays the back trigger.
        /// </summary>
        IEnumerator ResetTrigger()
        {
            yield return new WaitForEndOfFrame();
            isTrigger = false; isUsed = false;
            animator.SetTrigger("back");
        }
        /// <summary>
        /// Runs one frame after a flag is set. It completes a step when exactly one weight is
        /// checked and again when all three are; with exactly two checked, it completes nothing.
        /// </summary>
        IEnumerator GoNext()
        {
            yield return new WaitForEndOfFrame();
            if ((isChecked_1 && !isChecked_2 && !isChecked_3) || (!isChecked_1 && isChecked_2 && !isChecked_3) || (!isChecked_1 && !isChecked_2 && isChecked_3))
            {
                Template.StepsOrderTemplate.instance.SetStepCompleted();
            }
            if (isChecked_1 && isChecked_2 && isChecked_3)
            {
                Template.StepsOrderTemplate.instance.SetStepCompleted();
            }
        }
    }
}
