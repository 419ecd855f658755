/*
 * Checks a typed answer once its ValidateInputField has counted the attempt. Each end-edit starts
 * a coroutine that waits until the validator's tryNum exceeds the wrong-answer counter. A valid
 * answer completes the current instruction. A wrong answer shows a message, and for the first
 * three tries it briefly swaps the quiz for a hint; the fourth wrong answer completes the
 * instruction anyway.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Template;
using Validate;
using TMPro;


namespace MovOnAir
{
    public class Quiz : MonoBehaviour
    {

        public TMP_InputField iF;
        public string answer, rhint, whint;
        public GameObject quiz;
        public GameObject[] toHide;
        public GameObject hint;
        public float waitTime;
        /// <summary>
        /// Once set, further checks exit without effect.
        /// </summary>
        public bool answered;
        int counter;

        void Start()
        {
            iF.onEndEdit.AddListener(StartCheckAnswer);
        }

        void StartCheckAnswer(string txt)
        {
            StartCoroutine(CheckAnswer(txt));
        }

        IEnumerator CheckAnswer(string txt)
        {
            // Holds the check until the validator has counted one more try than the wrong answers
            // seen so far.
            yield return new WaitUntil(() => iF.GetComponent<ValidateInputField>().tryNum > counter);
            
            if (answered)
                yield break;
            if (iF.GetComponent<ValidateInputField>().isDone)
            {
                answered = true;
                ListInstructionsManager.instance.SetComplete();
            }
            else
            {
                MessageRobot.instance.ShowTextMessageWithSize("wrong", false, 2, MessageSize.Samll);
                counter++;
                // Counter trace: wrong tries 1 to 3 show the hint; the 4th makes counter 4, which
                // exceeds 3 and finishes.
                if (counter > 3)
                {
                    answered = true;
                    StartCoroutine(WaitWrong());
                    ListInstructionsManager.instance.SetComplete();
                }
                else
                    StartCoroutine(wait(whint));

            }
        }

        IEnumerator wait(string hintTxt)
        {
            hint.SetActive(true);
            quiz.SetActive(false);
            foreach (var item in toHide)
                item.SetActive(false);

            hint.GetComponent<TMP_Text>().text = hintTxt;

            yield return new WaitForSeconds(waitTime);

            hint.SetActive(false);
            quiz.SetActive(true);
            foreach (var item in toHide)
                item.SetActive(true);
        }
        /// <summary>
        /// Restores the quiz and hidden objects after waitTime, without showing a hint first.
        /// </summary>
        IEnumerator WaitWrong()
        {
            yield return new WaitForSeconds(waitTime);

            hint.SetActive(false);
            quiz.SetActive(true);
            foreach (var item in toHide)
                item.SetActive(true);
        }
    }
}
