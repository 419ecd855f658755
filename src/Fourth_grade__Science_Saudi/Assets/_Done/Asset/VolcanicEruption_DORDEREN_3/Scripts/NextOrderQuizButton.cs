/*
 * Runs the retry flow for an order quiz on a Button, with no instruction-step gate, so every click
 * is handled. A full check needs orderQuiz.Alldragged, then each DropZone's CheckCorrectItem. If
 * all pass, the step completes, the panel hides and a success message shows. A wrong or partial
 * placement spends a try through CheckTrys. At the end of the question, either outcome shows its
 * answer text and toggles the active and inactive object sets.
 */
using TMPro;
using UnityEngine;
using Quiz;
using UnityEngine.UI;
namespace VolcanicEruption3
{
    public class NextOrderQuizButton : MonoBehaviour
    {
        [SerializeField] int maxTrys = 2;
        [SerializeField] Template.OrderQuiz orderQuiz;
        [SerializeField] GameObject panel;
        [SerializeField] int trys;
        [SerializeField] DropZone[] dropZones;
        [SerializeField] GameObject correctAnswerText;
        [SerializeField] GameObject theCorrectAnswerText;
        [SerializeField] TextMeshProUGUI leftTrysText;
        [SerializeField] GameObject[] active;
        [SerializeField] GameObject[] inactive;
        #region Privates
        private Button button;
        bool done;
        bool end;
        #endregion
        void Awake()
        {
            button = GetComponent<Button>();
        }
        void Start()
        {
            button.onClick.AddListener(ButtonClick);
            leftTrysText.text = maxTrys.ToString();
        }
        private void ButtonClick()
        {
            if (end)
            {
                Template.StepsOrderTemplate.instance.SetStepCompleted();
                return;
            }
            // Number of drop zones whose CheckCorrectItem passes. All of them must pass for
            // success.
            int rightCount = 0;
            // retry
            if(done)
            {
                CheckTrys();
            }
            // start check
            else
            {
                if(orderQuiz.Alldragged())
                {
                    foreach (var item in dropZones)
                    {
                        if(item.CheckCorrectItem())
                        {
                            rightCount++;
                        }
                        
                    }

                    if(rightCount == dropZones.Length)
                    {
                        end = true;
                        Template.StepsOrderTemplate.instance.SetStepCompleted();
                        Template.MessageRobot.instance.ShowTextMessageWith("RightOrder", false, 3);
                        panel.SetActive(false);
                        EndQuestion(true);
                    }
                    else
                    {
                        Template.MessageRobot.instance.ShowTextMessageWith("WrongOrder", false, 3);
                        CheckTrys();
                    }
                }
                else
                {
                    // A click with no card in any drop zone does nothing.
                    if(CheckIfDragAtLeastOne())
                    {
                        Template.MessageRobot.instance.ShowTextMessageWith("WrongOrder",false, 3);
                        CheckTrys();
                    }
                }
            }
        }
        public bool CheckIfDragAtLeastOne()
        {
            foreach (var item in dropZones)
            {
                if(item.transform.childCount > 0)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Trace with maxTrys 2. The first wrong answer sets trys to 1 and the text to 1. The
        /// second gives (2-1)-1 = 0, so EndQuestion(false) reveals the answer and sets trys to 1,
        /// which then becomes 2, but end stays false. The next click takes the done branch: (2-2)-1
        /// = -1 and trys is not below 2, so end is set, the step completes and the panel hides.
        /// </summary>
        private void CheckTrys()
        {
            if ((maxTrys - trys) - 1 == 0)
            {
                EndQuestion(false);
            }
            if (trys < maxTrys)
            {
                trys++;
                leftTrysText.text = (maxTrys - trys).ToString();
            }
            else
            {
                end = true;
                Template.StepsOrderTemplate.instance.SetStepCompleted();
                panel.SetActive(false);
            }
        }
        private void EndQuestion(bool endByUser)
        {
            done = true;
            // Pins the counter to one below the limit, so the increment that follows in CheckTrys
            // brings it to maxTrys.
            trys = maxTrys - 1;
            if (endByUser)
            {
                this.correctAnswerText.SetActive(true);
            }
            else
            {
                this.theCorrectAnswerText.SetActive(true);
            }
            leftTrysText.gameObject.SetActive(false);
            // These object swaps run for both the correct and the out-of-tries outcome.
            foreach (var item in active)
            {
                item.SetActive(true);
            }
            foreach (var item in inactive)
            {
                item.SetActive(false);
            }
        }
    }
}
