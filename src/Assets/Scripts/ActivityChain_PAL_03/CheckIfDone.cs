/*
 * Runs the check button for a quiz step where cards are dragged into columns. Start wires the
 * button to StartCheck, and wires each drop zone's pointer-up event to CheckAllZone, which caches
 * what every zone holds. A check grades the placement only when all cards are placed and all
 * answer zones are empty. A full match ends the question as won. A wrong or partial placement
 * spends a try through CheckTrys, and the last try ends the question as lost. The done and end
 * flags split later presses: after EndQuestion, presses only spend tries, and once end is set a
 * press completes the step.
 */
using Quiz;
using Template;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using TMPro;

namespace ActivityChain_PAL_03
{
    public class CheckIfDone : MonoBehaviour
    {
        /// <summary>
        /// Number of checks allowed; the label shows maxTrys - trys. With 2 the label starts at 2
        /// and drops to 1 after the first wrong check, and the second wrong check ends the
        /// question.
        /// </summary>
        public int maxTrys = 2;

        public ColumnCardsManager columnCards;
        public int stepIndex;
        public int trys;
        public DropColoumnZone[] dropZones;
        public DropColoumnZone[] answerZones;
        public GameObject correctAnswerText;
        public GameObject theCorrectAnswerText;
        public TextMeshProUGUI leftTrysText;
        Button button;

        public GameObject[] active;
        public GameObject[] inactive;

        private void Awake()
        {
            button = GetComponent<Button>();
        }

        void Start()
        {
            button.onClick.AddListener(StartCheck);
            leftTrysText.text = maxTrys.ToString();


            foreach (DropColoumnZone drop in dropZones)
            {
                // Each drop refreshes the cached currentGameobject of every zone, which
                // AllAnswerDragged reads; without this listener that check would see old values.
                drop.OnPointerUpEvent.AddListener(CheckAllZone);
            }
        }

        void StartCheck()
        {
            // Checks run only on this component's step and in quiz mode. After the question has
            // ended but before end is set, the (done && !end) part still lets a press through, so
            // the final CheckTrys can finish the step.
            if (ListInstructionsManager.instance.currentIndex == stepIndex && ListInstructionsManager.instance.IsQuiz && (ListInstructionsManager.instance.Completed == false || (done && !end)))
            {
                ButtonClick();
            }
        }

        void ButtonClick()
        {
            // Once end is set, a press only completes the step on the StepsOrderManager singleton.
            if (end)
            {
                StepsOrderManager.instance.SetStepCompleted();
                return;
            }
            int trueC = 0;
            // After EndQuestion has run, a press is no longer graded; it only spends a try.
            if (done)
            {
                CheckTrys();
            }
            else if (columnCards.Alldragged() && AllAnswerDragged())
            {
                foreach (DropColoumnZone dropZone in dropZones)
                {
                    if (CheckCorrectItem(dropZone))
                    {
                        trueC++;
                    }
                }
                if (trueC == dropZones.Length)
                {
                    end = true;
                    // A win completes the step on StepsOrderTemplate.instance at once and sets
                    // end, so the next press takes the StepsOrderManager path at the top.
                    StepsOrderTemplate.instance.SetStepCompleted();
                    MessageRobot.instance.ShowTextMessageWith("RightOrder", false, 3f);
                    EndQuestion(true);

                }
                else
                {
                    MessageRobot.instance.ShowTextMessageWith("WrongOrder", false, 3f);
                    CheckTrys();
                }
            }
            else if (CheckIfDragAtLeastOne())
            {
                MessageRobot.instance.ShowTextMessageWith("WrongOrder", false, 3f);
                CheckTrys();
            }
        }

        public bool CheckIfDragAtLeastOne()
        {
            foreach (DropColoumnZone dropZone in dropZones)
            {
                if (dropZone.transform.childCount > 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// An empty zone returns false, so it counts as wrong. GetComponentsInChildren also finds
        /// nested cards and cards on the zone itself.
        /// </summary>
        public bool CheckCorrectItem(DropColoumnZone dropZones)
        {
            DraggedCardData[] items = dropZones.GetComponentsInChildren<DraggedCardData>();

            if (items.Length > 0)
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

        void CheckTrys()
        {
            // Trace with maxTrys 2. The first wrong check gives 2-0-1 = 1, so trys becomes 1. The
            // second gives 2-1-1 = 0, so EndQuestion(false) runs and trys then reaches 2. The next
            // press gives -1, fails trys < maxTrys, and takes the else branch.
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

        bool done, end;

        /// <summary>
        /// Setting trys to maxTrys - 1 lets the CheckTrys call that follows a lost question raise
        /// it to maxTrys, so the next press sets end and completes the step.
        /// </summary>
        void EndQuestion(bool endByUser)
        {
            done = true;
            trys = maxTrys - 1;
            if (endByUser)
            {
                correctAnswerText.SetActive(true);
                foreach (DropColoumnZone drop in dropZones)
                {
                    Quiz.DraggableCard[] cards = drop.GetComponentsInChildren<Quiz.DraggableCard>();

                    foreach (Quiz.DraggableCard card in cards)
                    {

                        // Destroy removes only the DraggableCard component. The cards stay visible
                        // in their zones but can no longer be dragged.
                        Destroy(card);
                    }
                }
                ListInstructionsManager.instance.SetComplete();
            }
            else
            {

                // On a lost question, the correct layout is revealed by turning on the active set
                // and turning off the inactive set.
                theCorrectAnswerText.SetActive(true);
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

        /// <summary>
        /// Caches the first direct child of each drop zone and answer zone, or null when a zone is
        /// empty.
        /// </summary>
        void CheckAllZone()
        {
            foreach (DropColoumnZone dropZone in dropZones)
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
            foreach (var item in answerZones)
            {
                if (item.transform.childCount == 0)
                {
                    item.currentGameobject = null;
                }
                else
                {
                    item.currentGameobject = item.transform.GetChild(0).gameObject;
                }

            }
        }

        /// <summary>
        /// True only when every answer zone's cached object is null, meaning all source cards have
        /// been moved out; with no answer zones it returns true.
        /// </summary>
        bool AllAnswerDragged()
        {
            foreach (DropColoumnZone dropZone in answerZones)
            {
                if (dropZone.currentGameobject != null)
                {
                    return false;
                }
            }
            return true;
        }

    }
}
