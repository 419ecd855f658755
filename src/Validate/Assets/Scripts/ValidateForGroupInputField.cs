/*
 * Watches two groups of input fields and raises allDone once every field in one group is
 * satisfied. Fields needing validation trigger a check when editing ends, and each field's isDone
 * flag is read after a 0.2-second delay. Plain fields trigger a check on every change and pass
 * only when none is empty. Both checks write the shared pass flag and then call Pass, which fires
 * the event or shows a robot message.
 */
using System.Collections;
using System.Collections.Generic;
using Template;
using TMPro;
using UnityEngine;
using UnityEngine.Events;

namespace Validate
{
    public class ValidateForGroupInputField : MonoBehaviour
    {
        public ValidateInputField[] validateInputFields;
        [Header("Validate Input any Value")]
        public TMP_InputField[] validateInputFieldAnyValue;

        public UnityEvent allDone;

        public string notCorrectRobotMessageKey;

        /// <summary>
        /// done latches after the first success, so allDone fires at most once per component.
        /// </summary>
        private bool pass, done;

        public bool haveMessage;
        void Start()
        {
            foreach (var validateInputField in validateInputFields)
            {
                validateInputField.tMP_InputField.onEndEdit.AddListener(CheckAll);
            }

            foreach (var tmpInputField in validateInputFieldAnyValue)
            {
                tmpInputField.onValueChanged.AddListener(CheckAllAnyValues);
            }
        }

        private void CheckAll(string text)
        {
            StartCoroutine(GoCheckAll(text));
        }
        IEnumerator GoCheckAll(string text)
        {
            yield return new WaitForSeconds(0.2f);
            // Each check looks only at its own group, so either group alone can trigger allDone;
            // an empty array leaves pass true.
            pass = true;
            foreach (var validateInputField in validateInputFields)
            {
                if (!validateInputField.isDone)
                {
                    pass = false;
                    break;
                }
            }

            Pass();
        }
        private void CheckAllAnyValues(string text)
        {
            pass = true;
            foreach (var tmpInputField in validateInputFieldAnyValue)
            {
                if (tmpInputField.text.Equals(""))
                {
                    pass = false;
                    break;
                }
            }

            Pass();
        }

        void Pass()
        {
            if (pass)
            {
                if (!done)
                {
                    done = true;
                    allDone.Invoke();
                }
            }
            else
            {
                if (haveMessage)
                {
                    // if had any values
                    if (validateInputFieldAnyValue.Length > 0)
                    {
                        // The message appears only when the any-value group is non-empty, even
                        // when the failure came from the validated group.
                        MessageRobot.instance.ShowTextMessageWith(notCorrectRobotMessageKey, false, 0.2f);
                    }
                }
            }
        }
    }
}
