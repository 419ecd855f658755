/*
 * Checks a column-sorting quiz when its Button is clicked. Clicks count only while the instruction
 * list is at stepIndex in quiz mode and not yet completed. A full check needs ColumnCardsManager
 * to report all cards dragged and every answer zone to be empty. Then every drop zone must hold
 * only cards whose correctColName matches the zone's colName. A right answer ends the question. A
 * wrong or partial placement spends a try through CheckTrys, and using the last try reveals the
 * correct answer. CheckAllZone, hooked to each drop zone's pointer-up, keeps each zone's
 * currentGameobject in step with its first child, which AllAnswerDragged reads.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using Quiz;
using Template;
namespace VolcanicEruption3
{
    public class CheckIfDone : MonoBehaviour
    {
        /// <summary>
        /// Total attempts. leftTrysText starts at this value and shows how many remain.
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
        public GameObject[] active;
        public GameObject[] inactive;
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
            button.onClick.AddListener(StartCheck);
            leftTrysText.text = maxTrys.ToString();
            foreach (var item in dropZones)
            {
                // Only drop zone pointer-ups trigger CheckAllZone, but it refreshes the answer
                // zones too.
                item.OnPointerUpEvent.AddListener(CheckAllZone);
            }
        }
        private void StartCheck()
        {
            if (ListInstructionsManager.instance.currentIndex == stepIndex && ListInstructionsManager.instance.IsQuiz && !ListInstructionsManager.instance.Completed)
            {
                ButtonClick();
            }
        }
        private void ButtonClick()
        {
            // After the question ends, every further click calls SetStepCompleted again and checks
            // nothing.
            if (end)
            {
                StepsOrderTemplate.instance.SetStepCompleted();
                return;
            }
            int rightCount = 0;
            // retry
            if (done)
            {
                CheckTrys();
            }
            // start check
            else
            {
                // A full evaluation happens only when every card is placed and the answer area is
                // empty.
                if (columnCards.Alldragged() && AllAnswerDragged())
                {
                    foreach (var item in dropZones)
                    {
                        if (CheckCorrectItem(item))
                        {
                            rightCount++;
                        }
                    }
                    // An empty zone counts as wrong through CheckCorrectItem, so every zone must
                    // be filled and correct.
                    if (rightCount == dropZones.Length)
                    {
                        end = true;
                        StepsOrderTemplate.instance.SetStepCompleted();
                        MessageRobot.instance.ShowTextMessageWith("RightOrder", false, 3);
                        EndQuestion(true);
                    }
                    else
                    {
                        MessageRobot.instance.ShowTextMessageWith("WrongOrder", false, 3);
                        CheckTrys();
                    }
                }
                else
                {
                    // A partial placement with at least one card in a drop zone costs a try, while
                    // a click with nothing placed does nothing.
                    if (CheckIfDragAtLeastOne())
                    {
                        MessageRobot.instance.ShowTextMessageWith("WrongOrder", false, 3);
                        CheckTrys();
                    }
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
        public bool CheckCorrectItem(DropColoumnZone dropZones)
        {
            // Includes nested children. Returns false for an empty zone or any card whose correct
            // column differs from the zone's colName.
            DraggedCardData[] dataList = dropZones.GetComponentsInChildren<DraggedCardData>();
            if (dataList.Length > 0)
            {
                foreach (var item in dataList)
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
        /// Trace with maxTrys 2 and trys 0. The first wrong answer gives (2-0)-1 = 1, so trys
        /// becomes 1 and the text shows 1. On the second, (2-1)-1 = 0, so the step completes and
        /// EndQuestion(false) reveals the answer and pins trys to 1. trys then rises to 2.
        /// </summary>
        private void CheckTrys()
        {
            if ((maxTrys - trys) - 1 == 0)
            {
                end = true;
                StepsOrderTemplate.instance.SetStepCompleted();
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
        private void EndQuestion(bool endByUser)
        {
            done = true;
            // Pins the counter to one below the limit, so the increment that follows in CheckTrys
            // brings it to maxTrys.
            trys = maxTrys - 1;
            if (endByUser)
            {
                this.correctAnswerText.SetActive(true);
                foreach (var item in dropZones)
                {
                    Quiz.DraggableCard[] cards = item.GetComponentsInChildren<Quiz.DraggableCard>();
                    foreach (var card in cards)
                    {
                        // Destroy on a component removes only the DraggableCard components, so the
                        // card objects stay in their zones.
                        Destroy(card);
                    }
                }
                ListInstructionsManager.instance.SetComplete();
            }
            else
            {
                // Only the out-of-tries path toggles the active and inactive object sets to show
                // the answer.
                this.theCorrectAnswerText.SetActive(true);
                foreach (var item in active)
                {
                    item.SetActive(true);
                }
                foreach (var item in inactive)
                {
                    item.SetActive(false);
                }
                ListInstructionsManager.instance.SetComplete();
            }

            leftTrysText.gameObject.SetActive(false);
        }
        /// <summary>
        /// Sets each zone's currentGameobject to its first child, or null when it has none.
        /// </summary>
        private void CheckAllZone()
        {
            foreach (var item in dropZones)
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
        /// Returns true when no answer zone holds a card, and also when answerZones is empty.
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
