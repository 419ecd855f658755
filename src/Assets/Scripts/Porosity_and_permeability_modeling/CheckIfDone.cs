/*
 * Grades a card-ordering quiz from a single button. If all cards are placed and every drop zone
 * holds its correctly ordered card, the step completes and the question ends as won. Any other
 * placement with at least one card shows a wrong-order message and costs a try; with no card
 * placed, the user is only warned. Running out of tries ends the question by revealing the answer.
 * Once the question has ended, a later press completes the step and swaps the switchers.
 */
using Quiz;
using Template;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using DropZone = Quiz.DropZone;
using DraggableCard = Quiz.DraggableCard;

namespace Porosity_and_permeability_modeling
{
    public class CheckIfDone : MonoBehaviour
    {
        [SerializeField]
        OrderQuiz columnCards;

        [SerializeField]
        GameObject panel;

        /// <summary>
        /// Attempts used; the label starts at maxTrys and, after each CheckTrys increment, shows
        /// maxTrys minus this value.
        /// </summary>
        [SerializeField]
        int trys = 0;

        [SerializeField]
        int maxTrys = 2;

        [SerializeField]
        DropZone[] dropZones;

        [SerializeField]
        GameObject correctAnswerText;

        [SerializeField]
        GameObject theCorrectAnswerText;

        [SerializeField]
        TextMeshProUGUI leftTrysText;

        [SerializeField]
        GameObject[] active;

        [SerializeField]
        GameObject[] inactive;

        public Button button;

        public DraggableCard[] cardsButton;

        public GameObject switchersOld;

        public GameObject switchers;

        /// <summary>
        /// done, set by EndQuestion, routes presses to CheckTrys only; end, set on a correct answer
        /// or when CheckTrys finds no tries left, routes presses to step completion.
        /// </summary>
        bool done;

        bool end;


        void Awake()
        {
            button = GetComponent<Button>();
        }
        // Start is called before the first frame update
        void Start()
        {
            button.onClick.AddListener(ButtonClick);

            leftTrysText.text = maxTrys.ToString();
        }

        void ButtonClick()
        {
            // After a correct answer, end is already set, so the next press lands here. After a
            // lost question, one press goes through CheckTrys to set end and another reaches here.
            if (end)
            {
                StepsOrderTemplate.instance.SetStepCompleted();
                switchersOld.SetActive(false);
                switchers.SetActive(true);

                return;
            }

            int giveMe = 0;

            if (done)
            {

                CheckTrys();
                return;
            }

            // Zones are graded only when every card is placed; a partial placement counts as a
            // wrong order.
            if (columnCards.Alldragged())
            {
                foreach (var dropZone in dropZones)
                {
                    if (CheckCorrectItem(dropZone))
                    {
                        giveMe++;
                    }
                }

                if (giveMe == dropZones.Length)
                {
                    end = true;

                    StepsOrderTemplate.instance.SetStepCompleted();

                    MessageRobot.instance.ShowTextMessageWith("RightOrder", false, 3);

                    EndQuestion(true);

                    return;
                }
                else
                {

                    MessageRobot.instance.ShowTextMessageWith("WrongOrder", false, 3);

                    CheckTrys();
                }




            }
            else
            {

                if (CheckIfDragAtLeastOne())
                {

                    MessageRobot.instance.ShowTextMessageWith("WrongOrder", false, 3);

                    CheckTrys();
                }
                else
                {
                    MessageRobot.instance.ShowTextMessageWithSizeEXPType("AlertAtLeastone", false, 3, MessageSize.Samll, ExpiremntType.Non);
                }
            }
        }


        public bool CheckIfDragAtLeastOne()
        {
            foreach (var dropZone in dropZones)
            {
                if (dropZone.transform.childCount > 0)
                {
                    return true;
                }
            }

            return false;
        }
        /// <summary>
        /// Only the first DraggabelItemData under the zone decides the result, since the loop
        /// returns on its first element either way; a zone with no item counts as wrong.
        /// </summary>
        public bool CheckCorrectItem(DropZone dropZones)
        {
            DraggabelItemData[] dataDrags = dropZones.GetComponentsInChildren<DraggabelItemData>();

            for (int i = 0; i < dataDrags.Length; i++)
            {
                if (dataDrags[i].correctOrderIndex == dropZones.orderIndex)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }

            return false;
        }

        /// <summary>
        /// Trace with maxTrys 2: the first wrong press gives trys 1 and label "1". The second finds
        /// (2-1)-1 = 0, ends the question and sets trys to 1, then increments it to 2. The next
        /// press finds trys not below maxTrys and sets end.
        /// </summary>
        void CheckTrys()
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
            }
        }


        void EndQuestion(bool endByUser)
        {
            done = true;

            trys = maxTrys - 1;

            if (endByUser)
            {
                correctAnswerText.SetActive(true);

                switchersOld.SetActive(false);

                switchers.SetActive(true);

                ListInstructionsManager.instance.SetComplete();

                // Only the won branch disables the cards; the lost branch toggles the active and
                // inactive lists instead.
                foreach (var item in cardsButton)
                {
                    item.enabled = false;
                }

            }
            else
            {

                theCorrectAnswerText.SetActive(true);

                switchersOld.SetActive(false);

                switchers.SetActive(true);

                foreach (GameObject item in active)
                {
                    item.SetActive(true);
                }

                foreach (GameObject item in inactive)
                {
                    item.SetActive(false);
                }

                ListInstructionsManager.instance.SetComplete();
            }


            leftTrysText.gameObject.SetActive(false);
        }

    }
}
