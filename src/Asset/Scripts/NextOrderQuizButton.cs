/*
 * Handles the submit button of an ordering quiz with a limited number of tries. A click only
 * scores when every item is dragged: all zones correct ends the quiz as a win, otherwise a try is
 * used. A partial placement also uses a try, and an empty board does nothing. The end flag makes
 * the next click only complete the step, while done makes further clicks only count down tries.
 */
using Quiz;
using Template;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using DropZone = Quiz.DropZone;

namespace ConditionsForLivingFungi309
{
    public class NextOrderQuizButton : MonoBehaviour
    {
        #region Fields 

        [SerializeField] int StepIndex;
        [SerializeField] OrderQuiz orderQuiz;
        [SerializeField] GameObject panel;
        [SerializeField] int maxTrys = 2;
        [SerializeField] int trys;
        [SerializeField] DropZone[] dropZones;
        [SerializeField] GameObject correctAnswerText;
        [SerializeField] GameObject theCorrectAnswerText;
        [SerializeField] TextMeshProUGUI leftTrysText;
        [SerializeField] GameObject[] active;
        [SerializeField] GameObject[] inactive;

        #endregion

        #region Private Fields

        Button button;
        /// <summary>
        /// done means the answer is already revealed; end means the next click only reports the
        /// step.
        /// </summary>
        bool done, end;

        #endregion

        #region UnityCallback 

        void Awake()
        {
            button = GetComponent<Button>();
        }

        void Start()
        {
            button.onClick.AddListener(ButtonClick);
            // The remaining tries start at maxTrys and are lowered in CheckTrys.
            leftTrysText.text = maxTrys.ToString();
        }

        #endregion

        #region Private Callback 

        void ButtonClick()
        {
            // Reached after a correct answer or after all tries are used, so the step is reported
            // again on each later click.
            if (end)
            {
                StepsOrderTemplate.instance.SetStepCompleted(StepIndex);
            }
            else
            {
                int count = 0;
                if (!done)
                {
                    // A zone counts as correct only through its own CheckCorrectItem, and every
                    // zone must pass.
                    if (orderQuiz.Alldragged())
                    {
                        foreach (DropZone zone in dropZones)
                        {
                            if (zone.CheckCorrectItem())
                                count++;
                        }
                        if (count == dropZones.Length)
                        {
                            end = true;
                            StepsOrderTemplate.instance.SetStepCompleted(StepIndex);
                            MessageRobot.instance.ShowTextMessageWith("RightOrder");
                            panel.SetActive(false);
                            EndQuestion(true);

                        }
                        else
                        {
                            MessageRobot.instance.ShowTextMessageWith("WrongOrder");
                            CheckTrys();
                        }
                    }
                    else if (CheckIfDragAtLeastOne())
                    {
                        // Partial placements are treated as wrong and use a try.
                        MessageRobot.instance.ShowTextMessageWith("WrongOrder");
                        CheckTrys();
                    }
                }
                else
                {
                    // After EndQuestion the clicks no longer score, and the next CheckTrys call
                    // runs out the tries and closes the panel.
                    CheckTrys();
                }
               
            }

        }
        /// <summary>
        /// A zone counts as used as soon as it has any child transform.
        /// </summary>
        public bool CheckIfDragAtLeastOne()
        {
            foreach (DropZone zone in dropZones)
            {
                if (zone.transform.childCount > 0)
                    return true;
            }
            return false;
        }

        void CheckTrys()
        {
            // Trace with maxTrys 2: the first miss moves trys from 0 to 1. The second miss sees 2
            // - 1 - 1 = 0, reveals the answer and moves trys to 2. The next click fails trys <
            // maxTrys, sets end, reports the step and hides the panel.
            if (maxTrys - trys - 1 == 0)
                EndQuestion(false);
            if (trys < maxTrys)
            {
                trys++;
                leftTrysText.text = (maxTrys - trys).ToString();
            }
            else
            {
                end = true;
                StepsOrderTemplate.instance.SetStepCompleted(StepIndex);
                panel.SetActive(false);
            }
        }

        void EndQuestion(bool endByUser)
        {
            done = true;
            // Puts trys one short of the limit, so after a win or a reveal exactly one more
            // CheckTrys reaches the else branch.
            trys = maxTrys - 1;
            if (endByUser)
            {
                correctAnswerText.SetActive(true);
            }
            else
            {
                theCorrectAnswerText.SetActive(true);
            }
            leftTrysText.gameObject.SetActive(false);
            foreach (GameObject item in active)
            {
                item.SetActive(true);
            }
            foreach (GameObject item in inactive)
            {
                item.SetActive(false);
            }
        }

        #endregion
    }

}
