/*
 * Grades an ordering quiz on each button press. Once OrderQuiz reports every item dragged, it
 * compares each drop zone's orderIndex with the correctOrderIndex of the item placed there. It
 * then either finishes the question or spends one of maxTrys attempts. EndQuestion shows the
 * matching answer text, hides the remaining-tries label and toggles the active and inactive object
 * groups. The done and end flags steer later presses toward StepsOrderTemplate step completion.
 */
using Quiz;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using DG.Tweening;
using Template;
using DropZone = Quiz.DropZone;

namespace AcidicSubstances
{
    public class NextOrderQuizButton : MonoBehaviour
    {
        [SerializeField]
        private OrderQuiz orderQuiz;
        [SerializeField]
        private GameObject panel;

        [SerializeField]
        int maxTrys = 2;

        [SerializeField]
        int trys;

        [SerializeField]
        private DropZone[] dropZones;
        [SerializeField]
        private GameObject correctAnswerText;
        [SerializeField]
        private GameObject theCorrectAnswerText;
        [SerializeField]
        private TextMeshProUGUI leftTrysText;
        [SerializeField]
        private GameObject [] active;
        [SerializeField]
        private GameObject[] inactive;

        Button button;

        bool done = false;
        bool end = false;
        void Awake()
        {
            button = GetComponent<Button>();
        }

        void Start()
        {
            button.onClick.AddListener(() => ButtonClick());
            leftTrysText.text = maxTrys.ToString();
        }

        void ButtonClick()
        {
            // After the step is finished, every further press completes the step again.
            if (end)
            {
               
                StepsOrderTemplate.instance.SetStepCompleted();
                return;
            }

            int right =0;
            if (done)
            {
                CheckTrys();
                return;
            }

            if (orderQuiz.Alldragged())
            {
                foreach (DropZone drop in dropZones)
                {
                    if (CheckCorrectItem(drop))
                    {
                        right++;
                    }
                }

                // All zones must match; the panel is hidden only here on success or when CheckTrys
                // reaches its end branch.
                if (right == dropZones.Length)
                {
                    end = true;
                    StepsOrderTemplate.instance.SetStepCompleted();
                    MessageRobot.instance.ShowTextMessageWith("RightOrder", false, 3f);
                    panel.SetActive(false);
                    EndQuestion(true);
                    return;
                }

                MessageRobot.instance.ShowTextMessageWith("WrongOrder", false, 3f);
                CheckTrys();
                return;
            }

            // A press with no placed items is ignored, while a partial placement counts as a wrong
            // attempt.
            if (CheckIfDragAtLeastOne())
            {
                MessageRobot.instance.ShowTextMessageWith("WrongOrder", false, 3f);
                CheckTrys();
            }
        }


        public bool CheckIfDragAtLeastOne()
        {
            foreach (DropZone item in dropZones)
            {
                if (item.transform.childCount > 0)
                {
                    return true;
                }
            }
            return false;
        }

        public bool CheckCorrectItem(DropZone dropZones)
        {
            DraggabelItemData [] draggabelItemData = dropZones.GetComponentsInChildren<DraggabelItemData>();

            // The loop returns on its first element, so only the first DraggabelItemData under the
            // zone is compared; an empty zone counts as wrong.
            for (int i = 0; i < draggabelItemData.Length; i++)
            {
                if (draggabelItemData[i].correctOrderIndex == dropZones.orderIndex)
                {
                    return true;
                }
                return false;
            }
            return false;
        }

        private void CheckTrys()
        {
            // With maxTrys 2 and trys 0, the first miss leaves 1 try. The second miss meets 2-1-1
            // = 0, reveals the answer, sets trys to 1 and bumps it to 2. The next press then
            // reaches the end branch below.
            if (maxTrys - trys - 1 == 0)
            {
                EndQuestion(false);
            }


            if (trys < maxTrys)
            {
                trys++;
                leftTrysText.text = (maxTrys - trys).ToString();
                return;
            }
            end = true;
            StepsOrderTemplate.instance.SetStepCompleted();
            panel.SetActive(false);
        }

        private void EndQuestion(bool endByUser)
        {
            done = true;
            // Setting trys to maxTrys - 1 means one more CheckTrys call reaches the
            // step-completion branch.
            trys = maxTrys - 1;

            if (endByUser)
            {
                correctAnswerText.SetActive(true);
            }
            else {
                theCorrectAnswerText.SetActive(true);
            }

            leftTrysText.gameObject.SetActive(false);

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
