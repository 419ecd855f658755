/*
 * Checks typed answers against correctAnswer when editing ends, with one wrong try allowed. A
 * correct answer locks the field, reports the step and shows a right-answer message. A wrong
 * answer shows a message and uses up the try. After that, the next end of editing fills in the
 * correct answer, locks the field and reports the step.
 */
using TMPro;
using UnityEngine;
using Template;
using UnityEngine.Events;
using UnityEngine.UI;

namespace FluidFlow
{
    public class TableInput : MonoBehaviour
    {
        public string correctAnswer;
        public EventStepType eventType;
        private TMP_InputField tMP_InputField;
        /// <summary>
        /// Starts at 1, so only the first wrong answer gets a message before the answer is filled
        /// in.
        /// </summary>
        int numberOfTires = 1;
        public bool ansredCorrectely;

        void Start()
        {
            tMP_InputField = GetComponent<TMP_InputField>();
            tMP_InputField.onEndEdit.AddListener(delegate (string a)
            {
                Action();
            });

        }

        void Action()
        {
            // Runs even if the text is empty. After one wrong try, any end of editing reveals the
            // answer.
            if(numberOfTires <=0)
            {
                tMP_InputField.interactable = false;
                tMP_InputField.text = correctAnswer;
                StepsOrderManager.instance.SetStepCompleted(eventType);
                ansredCorrectely = true;
            }
            else if (!string.IsNullOrEmpty(tMP_InputField.text))
            {

                        // Exact string match, so case, spaces and "2.0" versus "2" all count as
                        // wrong.
                        if (tMP_InputField.text.Equals(correctAnswer))
                        {
                            tMP_InputField.interactable = false;
                            StepsOrderManager.instance.SetStepCompleted(eventType);
                            Template.MessageRobot.instance.ShowTextMessageWith("RightAnswer", false, 3f);
                            ansredCorrectely = true;

                        }
                        else
                        {
                            Template.MessageRobot.instance.ShowTextMessageWith("WrongAnswer", false, 3f);
                        numberOfTires--;

                        }



            }
        }

        void FinishTrying()
        {

        }




        /// <summary>
        /// The field is found in Start, so this must be called after this object's Start.
        /// </summary>
        public void MakeMeInteractble()
        {
            tMP_InputField.interactable = true;
        }
    }
}
