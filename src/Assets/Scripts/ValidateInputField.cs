/*
 * Checks a number typed into a TMP or legacy input field on the same object against one value or
 * an inclusive range. Ending an edit calls Check, which ignores text that does not parse as a
 * float and counts parsed attempts up to maxNum. A match goes to Done, and a miss goes to
 * RobotWithChecker, which marks the field wrong and may show a robot message. Both paths lock the
 * field and raise done once: Done on success, and RobotWithChecker when the attempts run out, at
 * which point it shows correctNumber. Selecting the TMP field hides backButton until an entry
 * parses.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using TMPro;
using Template;

namespace Validate {
    public class ValidateInputField : MonoBehaviour {
        public UnityEvent done;
        [Header ("Correct Vaule Or Range")]
        public float correctNumber;
        public float minCorrectNumber, maxCorrectNumber;
        public bool isRange;
        public bool showCurrectInTheEnd;

        [Header ("How many times for fail")]
        public int tryNum;
        [Header ("How many times for fail")]
        public int maxNum;

        [Header ("Message Robot from db or empty to take default")]
        public string notCorrectRobotMessage;

        [Header ("Format end number will show")]
        public string format = "00.00";
        public GameObject backButton;
        public bool activeBackButton = true;
        public bool isDone;
        public bool isWritten;

        /// <summary>
        /// Makes sure done is invoked only once, whichever path locks the field.
        /// </summary>
        public bool doneEvent;
        public int countFail;

        public bool haveMessage;
        public bool showColor;

        public Color correctAnswerColor = Color.green;
        public Color inCorrectAnswerColor = Color.red;

        [Header ("Automatic assign (public for other)")]
        public TMP_InputField tMP_InputField;
        public InputField inputField;

        private float num;

        private const string notCorrectRobotMessageKey = "IncorrectAnswer";

        private void Awake () {
            tMP_InputField = GetComponent<TMP_InputField> ();
            inputField = GetComponent<InputField> ();

        }

        void Start () {
            if (tMP_InputField) {
                tMP_InputField.onEndEdit.AddListener (Check);
                // Only the TMP field reports selection, so backButton is hidden only for that kind
                // of field.
                tMP_InputField.onSelect.AddListener (Write);
            }
            if (inputField) {
                inputField.onEndEdit.AddListener (Check);
            }
        }

        void Write (string s) {
            isWritten = true;
            if (activeBackButton) {
                backButton.SetActive (false);
            }
        }

        void Check (string text) {

            // Text that does not parse leaves tryNum and every other field unchanged.
            if (float.TryParse (text, out num)) {
                if (activeBackButton) {
                    backButton.SetActive (true);
                }
                // For example, with maxNum 3 the first three parsed entries are checked and a
                // fourth is ignored.
                if (tryNum < maxNum) {
                    tryNum++;
                    if (isRange) {
                        if (num >= minCorrectNumber && num <= maxCorrectNumber) {
                            Done (num);
                        } else {
                            RobotWithChecker (num);
                        }
                    } else {
                        // Uses exact float equality. For example, with correctNumber 2.5 the input
                        // "2.50" matches but "2.49" does not.
                        if (num == correctNumber) {
                            Done (num);
                        } else {
                            RobotWithChecker (num);
                        }
                    }
                }
            }
        }

        void RobotWithChecker (float num) {
            countFail++;
            SetInCorrectNumberInText ();
            if (tMP_InputField) {
                // The entry is rewritten in format, so a wrong answer is displayed the same way as
                // a right one.
                tMP_InputField.text = num.ToString (format);
            }
            if (inputField) {
                inputField.text = num.ToString (format);
            }
            if (haveMessage) {

                // An empty key means the shared IncorrectAnswer message is looked up in the shared
                // DB; otherwise the given key is used.
                if (notCorrectRobotMessage.Equals ("")) {
                    Template.MessageRobot.instance.ShowTextMessageWithShareDB (notCorrectRobotMessageKey, false, 0.5f);
                } else {
                    Template.MessageRobot.instance.ShowTextMessageWith (notCorrectRobotMessage, false, 0.5f);
                }
            }
            // On the last allowed attempt the wrong value is replaced by correctNumber, and
            // Coloring turns the field to correctAnswerColor.
            if (tryNum >= maxNum) {
                isDone = true;

                SetCorrectNumberInText ();
                if (tMP_InputField) {
                    tMP_InputField.readOnly = true;
                }
                if (inputField) {
                    inputField.readOnly = true;
                }
                if (!doneEvent) {
                    done.Invoke ();
                    doneEvent = true;
                }
            }
        }

        void Done (float num) {
            isDone = true;
            if (tMP_InputField) {
                tMP_InputField.text = num.ToString (format);
            }
            if (inputField) {
                inputField.text = num.ToString (format);
            }

            // When this is set, the entered number is replaced by correctNumber, which for a range
            // check may differ from what was typed.
            if (showCurrectInTheEnd) {
                SetCorrectNumberInText ();
            }
            if (showColor) {
                Coloring ();
            }
            if (tMP_InputField) {
                tMP_InputField.readOnly = true;
            }

            if (inputField) {
                inputField.readOnly = true;
            }
            if (!doneEvent) {
                done.Invoke ();
                doneEvent = true;
            }

        }
        void SetCorrectNumberInText () {
            if (tMP_InputField) {
                tMP_InputField.text = correctNumber.ToString (format);
            }
            if (inputField) {
                inputField.text = correctNumber.ToString (format);
            }
            Coloring ();
        }
        /// <summary>
        /// Public, so other code can apply the correct colour directly.
        /// </summary>
        public void Coloring () {
            if (tMP_InputField) {
                tMP_InputField.image.color = correctAnswerColor;
            }
            if (inputField) {
                inputField.image.color = correctAnswerColor;
            }
        }

        void SetInCorrectNumberInText () {
            if (tMP_InputField) {
                tMP_InputField.image.color = inCorrectAnswerColor;
            }
            if (inputField) {
                inputField.image.color = inCorrectAnswerColor;
            }
        }
    }
}
