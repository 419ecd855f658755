/*
 * Checks a column-sorting quiz step when its button is clicked. A click counts only while
 * ListInstructionsManager is on stepIndex, in quiz mode and not yet completed. Each drop zone's
 * pointer-up event refreshes which card every zone holds. A full check passes only if every column
 * holds only cards whose correct column matches it. A wrong attempt uses a try, and the tries left
 * are shown in leftTrysText. Once the question has ended, the done and end flags send later clicks
 * to CheckTrys or straight to SetComplete.
 */
using Quiz;
using Template;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Conductor_and_insulator_materials
{
    public class CheckIfDone : MonoBehaviour
    {
        [SerializeField]
        private Button button;
        /// <summary>
        /// dropZones are the columns that are scored; answerZones are where the cards start, and
        /// all of them must be empty for a full check.
        /// </summary>
        public DropColoumnZone[] dropZones;
        public DropColoumnZone[] answerZones;
        public int maxTrys = 2;
        [SerializeField]
        public ColumnCardsManager columnCards;
        //properties
        public GameObject correctAnswerText;
        public GameObject theCorrectAnswerText;
        public int stepIndex = 0;
        public int trys = 0;
        /// <summary>
        /// done is set by EndQuestion; end is set on a win or when the tries run out, and then a
        /// click only calls SetComplete.
        /// </summary>
        private bool done;
        private bool end;
        public TextMeshProUGUI leftTrysText;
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
            foreach (var dropZone in dropZones)
            {
                dropZone.OnPointerUpEvent.AddListener(CheckAllZone);
            }
        }

        private void StartCheck()
        {
             if (ListInstructionsManager.instance.currentIndex == stepIndex &&
                ListInstructionsManager.instance.IsQuiz && !ListInstructionsManager.instance.Completed)
            {
                ButtonClick();
            }
        }

        private void ButtonClick()
        {
            if (end)
            {
                ListInstructionsManager.instance.SetComplete();
                return;
            }

            // Counts the columns that pass CheckCorrectItem.
            var counter = 0;
            

            //result for end
            if (done)
            {
                CheckTrys();
                return;
            }


            //algorism for checking 
            if (columnCards.Alldragged() && AllAnswerDragged())
            {
                foreach (var dropZone in dropZones)
                {
                    if (CheckCorrectItem(dropZone))
                    {
                        counter++;
                    }
                }

                if (counter == dropZones.Length)
                {
                    //win 
                    end = true;
                    MessageRobot.instance.ShowTextMessageWith("RightOrder", false, 3f);
                    EndQuestion(true);
                }
                else
                {
                    //wrong
                    MessageRobot.instance.ShowTextMessageWith("WrongOrder", false, 3f);
                    CheckTrys();
                }
            }
            else
            {
                if (CheckIfDragAtLeastOne())
                {
                    //wrong
                    MessageRobot.instance.ShowTextMessageWith("WrongOrder", false, 3f);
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

        /// <summary>
        /// The parameter is a single zone. It fails if the zone is empty or if any card's
        /// correctColName differs from the zone's colName.
        /// </summary>
        public bool CheckCorrectItem(DropColoumnZone dropZones)
        {
            var dragZones = dropZones.GetComponentsInChildren<DraggedCardData>();
            if (dragZones.Length == 0)
            {
                return false;
            }

            foreach (var dragZone in dragZones)
            {
                if (!(dragZone.correctColName == dropZones.colName))
                {
                    return false;
                }
            }

            return true;
        }

        private void CheckTrys()
        {
            // Trace with maxTrys 2. The first wrong click makes trys 1 and shows "1". The second
            // wrong click hits 2-1-1 == 0, so EndQuestion sets trys to 1, then the increment makes
            // it 2. The next click goes through done, finds trys not below maxTrys, and sets end.
            if (maxTrys - trys - 1 == 0)
            {
                EndQuestion(false);
            }

            // update trys
            if (trys < maxTrys)
            {
                trys++;
                leftTrysText.text = (maxTrys - trys).ToString();
            }
            else
            {
                end = true;
                ListInstructionsManager.instance.SetComplete();
            }
        }

        private void EndQuestion(bool endByUser)
        {
            done = true;
            // Puts the counter one short of the limit, so the increment in CheckTrys can still run
            // once after this.
            trys = maxTrys - 1;
            if (endByUser)
            {
                correctAnswerText.SetActive(true);
                foreach (var dropZone in dropZones)
                {
                    var draggableCards = dropZone.GetComponentsInChildren<Quiz.DraggableCard>();
                    foreach (var dragableCard in draggableCards)
                    {
                        // This destroys the DraggableCard component, not the GameObject, so the
                        // cards stay in place but can no longer be dragged.
                        Destroy(dragableCard);
                    }
                }

                ListInstructionsManager.instance.SetComplete();
            }
            else
            {
                // On failure, the correct answer is revealed and the two object lists swap
                // visibility.
                theCorrectAnswerText.SetActive(true);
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
        /// Stores each zone's first child, or null when it is empty; AllAnswerDragged reads only
        /// this stored value.
        /// </summary>
        private void CheckAllZone()
        {
            //for correct answer
            foreach (var dropZone in dropZones)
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

            //for wrong answer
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
        /// True when no answer zone held a card at the last refresh; an empty array also gives
        /// true.
        /// </summary>
        private bool AllAnswerDragged()
        {
            foreach (var dropZone in answerZones)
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
