/*
 * Checks a drag-into-columns quiz when its button is clicked. A check runs once every column card
 * is dragged and the answer zones are empty. It passes when every drop zone holds cards that all
 * belong to that column, which completes the step. Wrong checks use up tries. On the last allowed
 * miss, EndQuestion reveals the answer, and a later click completes the step. CheckAllZone keeps
 * each zone's currentGameobject in step with its first child after every pointer-up, and
 * AllAnswerDragged relies on that.
 */
using Quiz;
using Template;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Metals_and_nonmetals
{
    public class CheckIfDone : MonoBehaviour
    {
        public ColumnCardsManager columnCards;
        public int stepIndex;
        /// <summary>
        /// Number of wrong checks used so far; leftTrysText shows maxTrys minus this.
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

        Button button;

        /// <summary>
        /// done means EndQuestion has revealed the answer; end means the next accepted click
        /// completes the step.
        /// </summary>
        bool done;
        bool end;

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
                item.OnPointerUpEvent.AddListener(CheckAllZone);
            }

        }

        void StartCheck()
        {
            // A click counts only on this quiz step, and only before the instruction completes or
            // between the reveal and the moment end is set.
            if(ListInstructionsManager.instance.currentIndex == stepIndex &&
                ListInstructionsManager.instance.IsQuiz && (!ListInstructionsManager.instance.Completed || (done && !end)))
                ButtonClick();
        }

        private void ButtonClick()
        {
            if(end)
            {
                 StepsOrderTemplate.instance.SetStepCompleted();
                 return;
            }

             int count = 0;
             if(done)
             {
                 CheckTrys();
                 return;
             }
        

            // A check needs every column card dragged and no answer zone still holding a card.
            // Otherwise a try is charged only if some drop zone has a card, so clicking with
            // nothing placed costs nothing.
            if(columnCards.Alldragged() && AllAnswerDragged())
            {
                foreach (var item in dropZones)
                {
                    if(CheckCorrectItem(item))
                    {
                        count++;
                    }
                }

                // Passes only when every drop zone has at least one card and all of its cards
                // match.
                if(count == dropZones.Length)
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
                if(CheckIfDragAtLeastOne())
                {
                    MessageRobot.instance.ShowTextMessageWith("WrongOrder", false, 3);
                    CheckTrys();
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
        /// A zone with no cards counts as wrong; otherwise every DraggedCardData child must have a
        /// correctColName equal to the zone's colName.
        /// </summary>
        public bool CheckCorrectItem(DropColoumnZone dropZones)
        {
            var cards = dropZones.GetComponentsInChildren<DraggedCardData>();
            if(cards.Length == 0)
            {
                return false;
            }
            else
            {
                foreach (var card in cards)
                {
                    if(card.correctColName != dropZones.colName)
                        return false;
                }
            }
           
            return true;
        }

        /// <summary>
        /// With maxTrys 2, the first miss gives 2-0-1 = 1, so trys becomes 1 and the label shows 1.
        /// On the second miss 2-1-1 = 0, so EndQuestion(false) reveals the answer and sets trys to
        /// 1, then trys becomes 2. The next click comes here through done, finds trys not below
        /// maxTrys, sets end and completes the step.
        /// </summary>
        void CheckTrys()
        {
            if(maxTrys - trys - 1 == 0)
            {
                EndQuestion(false);
            }
            if(trys < maxTrys)
            {
                trys++;
                leftTrysText.text = (maxTrys - trys).ToString();
            }
            else
            {
                end=true;
                StepsOrderTemplate.instance.SetStepCompleted();
            }
        }

        /// <summary>
        /// Freezes the question. trys is set to maxTrys minus one, so the next CheckTrys raises it
        /// to maxTrys and the one after that ends the question.
        /// </summary>
        void EndQuestion(bool endByUser)
        {
            done = true;
            trys = maxTrys-1;
            if(endByUser)
            {
                correctAnswerText.SetActive(true);
                // Removes the DraggableCard components from the placed cards but leaves the card
                // objects where they are.
                foreach (var item in dropZones)
                {
                    foreach (var itemData in item.GetComponentsInChildren<Quiz.DraggableCard>())
                            Destroy(itemData);
                }
                ListInstructionsManager.instance.SetComplete();
            } 
            else
            {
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
        /// Runs on pointer-up of any drop zone and sets every drop and answer zone's
        /// currentGameobject to its first child, or to null if it has none.
        /// </summary>
        void CheckAllZone()
        {
            foreach (var item in dropZones)
            {
                if(item.transform.childCount == 0)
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
                if(item.transform.childCount == 0)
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
        /// True when no answer zone held a card at the last CheckAllZone refresh, and also when
        /// answerZones is empty.
        /// </summary>
        bool AllAnswerDragged()
        {
            foreach (var item in answerZones)
            {
                if(item.currentGameobject != null)
                {
                    return false;
                }
            }
            return true;
        }
    }


}
