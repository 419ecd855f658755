/*
 * Grades a card-sorting quiz in which cards are dragged into column drop zones. The attached
 * button grades only while the panel is visible and the instructions are in quiz mode. A
 * submission passes when all column cards have been dragged, every answer zone is empty, and every
 * drop zone holds only cards whose correctColName matches its colName. Any other submission with
 * at least one card placed uses up a try, and running out of tries reveals the correct answer.
 * Either ending marks the instructions complete.
 */
using UnityEngine;
using UnityEngine.UI;
using Template;
using TMPro;
using Quiz;

namespace ElementAndCompoundModelingAndCompound392
{
    public class CheckIfDone : MonoBehaviour
    {
        public ColumnCardsManager columnCards;
        public GameObject panel;
        /// <summary>
        /// maxTrys is the number of wrong submissions allowed; trys counts those used so far.
        /// </summary>
        public int maxTrys = 2, trys;
        public DropColoumnZone[] dropZones;
        public DropColoumnZone[] answerZones;
        public GameObject correctAnswerText, theCorrectAnswerText;
        public TextMeshProUGUI leftTrysText;
        public GameObject[] active, inactive;
        Button button;
        /// <summary>
        /// done is set by EndQuestion; end makes every later click do nothing.
        /// </summary>
        bool done;
        bool end;

        private void Awake()
        {
            button = GetComponent<Button>();
        }

        private void Start()
        {
            button.onClick.AddListener(() =>
            {
                if (panel.activeInHierarchy && ListInstructionsManager.instance.IsQuiz)
                {
                    ButtonClick();
                }
            });
            leftTrysText.text = maxTrys.ToString();
            foreach (var item in dropZones)
            {
                // Each pointer-up on a drop zone refreshes the currentGameobject of every drop and
                // answer zone.
                item.OnPointerUpEvent.AddListener(CheckAllZone);
            }
        }

        private void ButtonClick()
        {
            if (end)
            {
                return;
            }
            int count = 0;
            if (done)
            {
                CheckTrys();
                return;
            }
            // Grading needs all column cards dragged and all answer zones empty; AllAnswerDragged
            // reads currentGameobject, which CheckAllZone keeps current.
            if (columnCards.Alldragged() && AllAnswerDragged())
            {
                foreach (var item in dropZones)
                {
                    if (CheckCorrectItem(item)) count++;
                }
                if (count == dropZones.Length)
                {
                    end = true;
                    ListInstructionsManager.instance.SetComplete();
                    EndQuestion(true);
                }
                else
                {
                    MessageRobot.instance.ShowTextMessageWith("WrongOrder", false, 3f);
                    CheckTrys();
                }
            }
            else
            {
                // With at least one card placed, an incomplete submission costs a try; with none,
                // the click is ignored.
                if (CheckIfDragAtLeastOne())
                {
                    MessageRobot.instance.ShowTextMessageWith("WrongOrder", false, 3f);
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
        /// The parameter shadows the dropZones field and means one zone here. A zone with no cards
        /// returns false, so every zone needs at least one card, and a single misplaced card fails
        /// the whole zone.
        /// </summary>
        public bool CheckCorrectItem(DropColoumnZone dropZones)
        {
            DraggedCardData[] draggedCards = dropZones.GetComponentsInChildren<DraggedCardData>();

            if (draggedCards.Length != 0)
            {
                foreach (var item in draggedCards)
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
        /// Trace with maxTrys 2. The first wrong answer gives 2-0-1 = 1, so trys becomes 1 and the
        /// text shows 1. The second gives 2-1-1 = 0, so EndQuestion(false) reveals the answer, then
        /// trys becomes 2. The last two lines run only once trys has already reached maxTrys.
        /// </summary>
        void CheckTrys()
        {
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
            ListInstructionsManager.instance.SetComplete();
        }

        void EndQuestion(bool endByUser)
        {
            done = true;
            trys = maxTrys - 1;
            if (endByUser)
            {
                correctAnswerText.SetActive(true);
                foreach (var item in dropZones)
                {
                    foreach (var card in item.GetComponentsInChildren<Quiz.DraggableCard>())
                    {
                        // Destroys only the DraggableCard components, so the correct cards stay in
                        // place but can no longer be dragged.
                        Destroy(card);
                    }
                }
                ListInstructionsManager.instance.SetComplete();
            }
            else
            {
                end = true;
                theCorrectAnswerText.SetActive(true);
                foreach (var item in active)
                {
                    item.SetActive(true);
                }

                foreach (var item2 in inactive)
                {
                    item2.SetActive(false);
                }
                ListInstructionsManager.instance.SetComplete();
            }
            leftTrysText.gameObject.SetActive(false);
        }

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
        /// Returns true when every answer zone holds nothing, which is also the result for an empty
        /// answerZones array.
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
