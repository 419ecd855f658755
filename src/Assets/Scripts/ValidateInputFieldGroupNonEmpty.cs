/*
 * Steps through groups of TMP fields, one rule at a time, each time the button is pressed. On
 * enable, only the current rule's fields are interactive. GoNextButton checks the current rule's
 * fields in order. The first empty field shows a robot message and stops; if all are filled, it
 * raises the rule's onCloseButton and this component's onCloseButton and moves currentInex on.
 * Advancing does not itself change which fields are interactive.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using UnityEngine.Events;
using Template;
using ArabicSupport;

namespace Validate {
    [System.Serializable]
    public class Rule {
        public TMP_InputField [] tMP_Input;

        public UnityEvent onCloseButton;

        public int stepIndex;
    }

    public class ValidateInputFieldGroupNonEmpty : MonoBehaviour {

        public Rule [] rules;
        public int currentInex;
        public Button button;
        public string notCorrectRobotMessageKey;

        const string robotMessageKey = "RobotMessageFillData";
        public  UnityEvent onCloseButton;
       
        private void OnEnable () {
            InterActiveAllFielsd (false);
            InterActivecurrentfields (true);
        }
        private void Awake () {
            button.onClick.AddListener (GoNextButton);
        }
        public void GoNextButton () {

            // Once every rule has been passed, further presses do nothing.
            if (currentInex > rules.Length - 1) {
                return;
            }
           
            for (int i = 0; i < rules [currentInex].tMP_Input.Length; i++) {
                if (rules [currentInex].tMP_Input [i].text == string.Empty) {
                    // An empty key falls back to the shared RobotMessageFillData message.
                    if (notCorrectRobotMessageKey == string.Empty) {

                        MessageRobot.instance.ShowTextMessageWithShareDB (robotMessageKey, false, 0.2f);
                    } else {
                        MessageRobot.instance.ShowTextMessageWith (notCorrectRobotMessageKey, false, 0.2f);

                    }
                    return;
                }
                // This point is reached only after every earlier field is non-empty, so a rule
                // with no fields never advances.
                if (i == rules [currentInex].tMP_Input.Length - 1) {

                    rules[currentInex].onCloseButton.Invoke();
                    onCloseButton.Invoke();
                    currentInex++;

                    return;

                }
            }

        }

        public void InterActivecurrentfields (bool value) {
            // currentInex must be a valid index into rules.
            for (int i = 0; i < rules [currentInex].tMP_Input.Length ; i++) {
                rules [currentInex].tMP_Input [i].interactable = value;
            }
        }
        public void InterActiveAllFielsd (bool value) {
            for (int i = 0; i < rules.Length ; i++) {
                for (int j = 0; j < rules[i].tMP_Input.Length ; j++) {
                    rules [i].tMP_Input [j].interactable = value;
                }

            }
        }
    }
}
