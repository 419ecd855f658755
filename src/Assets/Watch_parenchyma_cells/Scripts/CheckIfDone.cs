/*
 * Checks a card ordering quiz with a limited number of tries. CheckAllZone runs after every drop
 * and records each zone's first child. When the button is pressed at the right quiz step,
 * ButtonClick compares each drop zone's cards with the zone's orderIndex. A full correct board
 * ends the question. A wrong or partly filled board uses up a try, and running out reveals the
 * answer. The flags done and end route later clicks: once done is set, a click spends the last
 * try, and once end is set, a click only completes the step.
 */
using UnityEngine;
using UnityEngine.UI;
using Quiz;
using TMPro;
using Template;
using DropZone = Quiz.DropZone;
using DraggableCard = Quiz.DraggableCard;
namespace Watch_parenchyma_cells
{
    public class CheckIfDone : MonoBehaviour
    {
        public int maxTrys = 2;
        public OrderQuiz columnCards;
        public int stepIndex;

        /// <summary>
        /// Tries used so far. leftTrysText shows maxTrys minus this.
        /// </summary>
        public int trys;
        public DropZone[] dropZones;
        public DropZone[] answerZones;
        public GameObject correctAnswerText;
        public GameObject theCorrectAnswerText;
        public TextMeshProUGUI leftTrysText;
        public GameObject[] active;
        public GameObject[] inactive;
        Button button;
        /// <summary>
        /// done becomes true once the answer is revealed or given.
        /// </summary>
        bool done = false;
        /// <summary>
        /// end becomes true when the step has been completed, either by a correct board or by using
        /// up the tries.
        /// </summary>
        bool end;
        private void Awake()
        {
            button = GetComponent<Button>();
        }
        void Start()
        {
            button.onClick.AddListener(StartCheck);
            leftTrysText.text = maxTrys.ToString();
            foreach (var zone in dropZones)
            {
                zone.OnDropEvent.AddListener(CheckAllZone);
            }

        }

        void StartCheck()
        {
            // Acts only at stepIndex of a quiz instruction, and only while it is not completed or
            // while the answer is shown but the step is not yet finished.
            if (ListInstructionsManager.instance.currentIndex == stepIndex &&
                 ListInstructionsManager.instance.IsQuiz && (!ListInstructionsManager.instance.Completed || (done && !end)))
            {

                ButtonClick();
            }
        }
        void ButtonClick()
        {
            print("columnCards" + columnCards.Alldragged());
            if (end)
            {
                StepsOrderTemplate.instance.SetStepCompleted();
                return;
            }
            int trueDropesZones = 0;

            // After the answer is shown, a click skips checking and only spends the remaining try.
            if (done)
            {
                CheckTrys();
                return;
            }
            // Cards are judged only when the column cards are all placed and enough answer zones
            // are empty.
            if (columnCards.Alldragged() && AllAnswerDragged())
            {
                foreach (var item in dropZones)
                {
                    if (CheckCorrectItem(item))
                    {
                        trueDropesZones++;
                    }
                }

                // Every drop zone must pass. A zone holding no item data fails, so an empty zone
                // stops the board counting as correct.
                if (trueDropesZones == dropZones.Length)
                {
                    end = true;
                    StepsOrderTemplate.instance.SetStepCompleted();
                    MessageRobot.instance.ShowTextMessageWith("RightOrder", false);
                    EndQuestion(true);

                }
                else
                {
                    MessageRobot.instance.ShowTextMessageWith("WrongOrder", false);
                    CheckTrys();

                }
            }
            else
            {
                // An empty board is ignored. One placed card is enough to count as a wrong try.
                if (CheckIfDragAtLeastOne())
                {
                    MessageRobot.instance.ShowTextMessageWith("WrongOrder", false);
                    CheckTrys();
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

        public bool CheckCorrectItem(DropZone dropZones)
        {

            // Every item data under the zone must carry the zone's orderIndex. One mismatch fails
            // the zone.
            var slot = dropZones.GetComponentsInChildren<DraggabelItemData>();
            if (slot.Length != 0)
            {
                foreach (var item in slot)
                {
                    if (item.correctOrderIndex != dropZones.orderIndex)
                    {
                        return false;
                    }
                }
                return true;
            }
            return false;

        }

        void CheckTrys()
        {
            // With maxTrys 2, the first wrong try takes trys from 0 to 1 and shows 1. The second
            // finds 2 - 1 - 1 = 0, reveals the answer, sets trys to 1 and then raises it to 2. The
            // next click finds trys not below maxTrys, so it sets end and completes the step.
            if (maxTrys - trys - 1 == 0)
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
                StepsOrderTemplate.instance.SetStepCompleted();
            }
        }

        void EndQuestion(bool endByUser)
        {
            done = true;
            // Pins trys one below maxTrys, so CheckTrys reaches its else branch within at most two
            // more calls.
            trys = maxTrys - 1;
            if (endByUser)
            {
                correctAnswerText.SetActive(true);
                foreach (var zon in dropZones)
                {
                    var cards = zon.GetComponentsInChildren<DraggableCard>();
                    foreach (var card in cards)
                    {
                        // Only the DraggableCard components are removed. The cards stay where they
                        // are and can no longer be dragged.
                        Destroy(card);
                    }
                }
                ListInstructionsManager.instance.SetComplete();
            }
            else
            {
                theCorrectAnswerText.SetActive(true);
                foreach (var g in active)
                {
                    g.SetActive(true);
                }
                foreach (var g in inactive)
                {
                    g.SetActive(false);
                }
                ListInstructionsManager.instance.SetComplete();
            }
            // The tries counter is hidden once the question has ended either way.
            leftTrysText.gameObject.SetActive(false);
        }

        void CheckAllZone()
        {
            foreach (var dropZone in dropZones)
            {
                if (dropZone.transform.childCount == 0)
                {
                    // A zone with no child is recorded as empty; otherwise its first child is
                    // recorded, and any others are ignored.
                    dropZone.currentGameobject = null;

                }
                else
                {
                    dropZone.currentGameobject = dropZone.transform.GetChild(0).gameObject;

                }
            }
            foreach (var dropZone in answerZones)
            {
                if (dropZone.transform.childCount == 0)
                {
                    dropZone.currentGameobject = null;

                }
                else
                {
                    dropZone.currentGameobject = dropZone.transform.GetChild(0).gameObject;

                }
            }
        }
        /// <summary>
        /// Counts answer zones with nothing recorded and returns true once that count equals the
        /// number of drop zones. With 4 drop zones and 5 answer zones, 4 empty answer zones is
        /// enough. With no drop zones it returns false.
        /// </summary>
        bool AllAnswerDragged()
        {
            int trueDrop = 0;
            foreach (var dropZone in answerZones)
            {
                if (dropZone.currentGameobject == null)
                {
                    trueDrop++;
                    if (trueDrop == dropZones.Length)
                        return true;
                }

            }
            return false;
        }
    }
}
