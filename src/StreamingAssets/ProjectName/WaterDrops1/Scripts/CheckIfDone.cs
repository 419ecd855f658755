/*
 * Grades a column-sorting quiz from a check button. Each DraggedCardData must sit in the
 * DropColoumnZone whose colName matches its correctColName, and the player gets maxTrys attempts
 * before the answer is revealed. Pointer-up events on the drop zones call CheckAllZone, which
 * records each zone's first child for AllAnswerDragged to read later. Clicks go through
 * StartCheck's step gate to ButtonClick, and the done and end flags decide whether a click grades,
 * counts a try or finishes the step.
 */
using Quiz;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace WaterDrops1
{
    public class CheckIfDone : MonoBehaviour
    {
        public Template.ColumnCardsManager columnCards;
        public int stepIndex;
        /// <summary>
        /// Failed attempts so far. EndQuestion resets it to maxTrys - 1, and CheckTrys can raise it
        /// to maxTrys.
        /// </summary>
        public int trys;
        public int maxTrys = 2;

        public DropColoumnZone[] dropZones;
        public DropColoumnZone[] answerZones;

        public GameObject correctAnswerText;
        public GameObject theCorrectAnswerText;

        public TextMeshProUGUI leftTrysText;

        public GameObject[] active;
        public GameObject[] inactive;
        private Button button;
        /// <summary>
        /// True once the question has been answered or revealed. Later clicks then go straight to
        /// CheckTrys.
        /// </summary>
        private bool done;
        /// <summary>
        /// True when the next click should only complete the step.
        /// </summary>
        private bool end;

        private void Awake()
        {
            button = GetComponent<Button>();
        }

        private void Start()
        {
            button.onClick.AddListener(StartCheck);
            leftTrysText.text = maxTrys.ToString();

            foreach (var item in dropZones)
            {
                // Refreshing on pointer-up keeps the currentGameobject cache in line with what
                // each zone holds.
                item.OnPointerUpEvent.AddListener(CheckAllZone);
            }
        }

        private void StartCheck()
        {
            // Acts only on its own quiz step. Once the instruction list reports completed, only
            // the follow-up click after a reveal (done && !end) gets through.
            if (Template.ListInstructionsManager.instance.currentIndex == stepIndex
                && Template.ListInstructionsManager.instance.IsQuiz
                && (!Template.ListInstructionsManager.instance.Completed || (done && !end))
                )
            {
                ButtonClick();
            }
        }

        private void ButtonClick()
        {
            if (end)
            {
                Template.StepsOrderTemplate.instance.SetStepCompleted();
                return;
            }
            int correctDropedItems = 0;
            if (done)
            {
                CheckTrys();
                return;
            }
            // Grading starts only when every card is placed and no answer zone still holds a card.
            if (columnCards.Alldragged() && AllAnswerDragged())
            {
                foreach (var dropZone in dropZones)
                {
                    if (CheckCorrectItem(dropZone))
                        correctDropedItems++;
                }
                // A zone counts as correct only if it is non-empty and every card in it belongs
                // there, so a single empty zone fails the whole answer.
                if (correctDropedItems == dropZones.Length)
                {
                    end = true;
                    Template.StepsOrderTemplate.instance.SetStepCompleted();
                    Template.MessageRobot.instance.ShowTextMessageWith("RightOrder", false, 3f);
                    EndQuestion(true);
                }
                else
                {
                    Template.MessageRobot.instance.ShowTextMessageWith("WrongOrder", false, 3f);
                    CheckTrys();
                }

            }
            else
            {
                // An incomplete layout costs a try only if at least one drop zone has a child.
                // With all drop zones empty, nothing happens.
                if(CheckIfDragAtLeastOne())
                {
                    Template.MessageRobot.instance.ShowTextMessageWith("WrongOrder", false, 3f);
                    CheckTrys();
                }
            }
        }

        public bool CheckIfDragAtLeastOne()
        {
            foreach (var item in dropZones)
            {
                if (item.transform.childCount > 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The zone passes only when it holds at least one DraggedCardData and each card's
        /// correctColName equals the zone's colName.
        /// </summary>
        public bool CheckCorrectItem(DropColoumnZone dropZones)
        {
            DraggedCardData[] items = dropZones.GetComponentsInChildren<DraggedCardData>();
            if (items.Length!=0)
            {
                foreach (var item in items)
                {
                    if (item.correctColName != dropZones.colName)
                    {
                        return false;
                    }
                }
                return true;
            }
           
            return false;
        }

        /// <summary>
        /// With maxTrys 2: the first miss raises trys to 1. The second miss hits 2-1-1 == 0,
        /// reveals the answer through EndQuestion(false) and then raises trys to 2. The click after
        /// that takes the else branch, sets end and completes the step.
        /// </summary>
        private void CheckTrys()
        {
            if ((maxTrys - trys - 1) == 0)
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
            }
        }

        private void EndQuestion(bool endByUser)
        {
            done = true;
            // Sets trys so that the CheckTrys step right after a failed reveal lands on maxTrys.
            trys = (maxTrys - 1);
            if (endByUser)
            {
                correctAnswerText.SetActive(true);
                foreach (var item in dropZones)
                {
                    foreach (var d in item.GetComponentsInChildren<DraggableCard>())
                    {
                        // Removes the DraggableCard components from the correctly placed cards
                        // without removing the cards.
                        Destroy(d);
                    }
                }
                Template.ListInstructionsManager.instance.SetComplete();
            }
            else
            {
                // The revealed answer is produced by toggling the active and inactive object
                // lists.
                theCorrectAnswerText.SetActive(true);
                foreach (var item in active)
                {
                    item.SetActive(true);
                }
                foreach (var item in inactive)
                {
                    item.SetActive(false);
                }
                Template.ListInstructionsManager.instance.SetComplete();
            }
            leftTrysText.gameObject.SetActive(false);
        }

        /// <summary>
        /// Stores each zone's first child, or null if the zone is empty, for both drop zones and
        /// answer zones.
        /// </summary>
        private void CheckAllZone()
        {
            foreach (var dropZone in dropZones)
            {
                if (dropZone.transform.childCount == 0)
                    dropZone.currentGameobject = null;
                else
                    dropZone.currentGameobject = dropZone.transform.GetChild(0).gameObject;
            }
            foreach (var dropZone in answerZones)
            {
                if (dropZone.transform.childCount == 0)
                    dropZone.currentGameobject = null;
                else
                    dropZone.currentGameobject = dropZone.transform.GetChild(0).gameObject;
            }
        }

        /// <summary>
        /// True when every answer zone's cached child is null, meaning all source cards have been
        /// moved out.
        /// </summary>
        private bool AllAnswerDragged()
        {
            foreach (var item in answerZones)
            {
                if (item.currentGameobject != null)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
