/*
 * Leaves the order quiz when its button is clicked and orderQuiz.Alldragged() returns true.
 * Otherwise it shows the QuizAlert robot message for 3 seconds.
 */
using Template;
using UnityEngine;
using UnityEngine.UI;

namespace VitaminCTesting1 {
    public class NextOrderQuizButton : MonoBehaviour
    {
        [SerializeField] 
        private OrderQuiz orderQuiz;

        [SerializeField] 
        private GameObject panel;

        private const string MesssageKey = "QuizAlert";
        private Button button;

        /// <summary>
        /// Set to true in Awake. Only the first successful click completes a step; each later one
        /// plays the next instruction instead.
        /// </summary>
        private bool shouldGoNextStep;

        private void Awake() {
            shouldGoNextStep = true;
            button = GetComponent<Button>();
        }
        
        private void Start() {
            button.onClick.AddListener(ButtonClick);
        }

        private void ButtonClick() {
            if (orderQuiz.Alldragged()) {
                if (shouldGoNextStep) {
                    StepsOrderManager.instance.SetStepCompleted();
                }
                else {
                    ListInstructionsManager.instance.PalyNextInstruction();
                }
                
                // The panel is hidden on every successful click, whichever branch ran.
                panel.SetActive(false);
                shouldGoNextStep = false;
            }
            else {
                MessageRobot.instance.ShowTextMessageWith(MesssageKey, false, 3f);
            }
        }
    }
}
