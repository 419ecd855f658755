/*
 * Handles the check button of an ordering quiz step, where cards are dragged into ordered drop
 * zones. A click only counts when ListInstructionsManager is on stepIndex in quiz mode and the
 * step is either not completed or revealed but not finished. A check compares each filled zone's
 * card correctOrderIndex with the zone's orderIndex. A full match ends the quiz as solved; a miss
 * uses up a try, and the last miss reveals the right answer. done means the answer is shown, and
 * end means the next click only completes the step.
 */
using Quiz;
using Template;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Serialization;
using UnityEngine.UI;
using DropZone = Quiz.DropZone;
using DraggableCard = Quiz.DraggableCard;

namespace Watch_collenchyma_cells
{
    public class CheckIfDone :MonoBehaviour
    {
        public OrderQuiz columnCards;
        public int stepIndex;
        /// <summary>
        /// Number of allowed attempts; leftTrysText shows maxTrys minus trys.
        /// </summary>
        public int maxTrys = 2;
        public int trys;
        public DropZone[] dropZones;
        public DropZone[] answerZones;
        public GameObject correctAnswerText;
        public GameObject theCorrectAnswerText;
        public TextMeshProUGUI leftTrysText;
        public GameObject[] active;

        public GameObject[] inactive;

        private Button button;
        private bool done;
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
                item.OnDropEvent.AddListener(CheckAllZone);
            }
        }

        private void StartCheck()
        {
            // The done && !end clause lets clicks through after EndQuestion, which calls
            // SetComplete, has run, as long as end is still false.
            if (ListInstructionsManager.instance.currentIndex == stepIndex && ListInstructionsManager.instance.IsQuiz &&
                (!ListInstructionsManager.instance.Completed || (done && !end)))
            {
                ButtonClick();
            }
        }

        void ButtonClick()
        {
            print("columnCards"+columnCards.Alldragged());
            // Once end is set, a click only marks the step completed again and checks nothing.
            if (end) //after answering correctly
            {
                StepsOrderTemplate.instance.SetStepCompleted();
                return;
            }
            int count = 0;
            // user already ran out of his trys
            if (done)
            {
                // After a reveal, CheckTrys is called with trys at maxTrys or maxTrys-1. This
                // moves the quiz toward the branch that sets end.
                CheckTrys();
                return;
            }

            // user didn't play out of his trys
            if (columnCards.Alldragged()  && AllAnswerDragged())
            {
                foreach (var item in dropZones)
                {
                    if (CheckCorrectItem(item))
                    {
                        count++;
                    }
                }

                if (count == dropZones.Length)
                {
                    end = true;
                    StepsOrderTemplate.instance.SetStepCompleted();
                    MessageRobot.instance.ShowTextMessageWith("RightOrder",false,3f);
                    EndQuestion(true);
                }
                else
                {
                    MessageRobot.instance.ShowTextMessageWith("WrongOrder",false,3f);
                    CheckTrys();
                }


            }
            else
            if (CheckIfDragAtLeastOne())
            {
                MessageRobot.instance.ShowTextMessageWith("WrongOrder",false,3f);
                CheckTrys();
            }
        }

        public bool CheckIfDragAtLeastOne()
        {
            foreach (var item in dropZones)
            {
                if (item.transform.childCount > 0)
                    return true;
            }

            return false;
        }
        
        public bool CheckCorrectItem(DropZone dropZones)
        {
            // GetComponentsInChildren also searches nested children. Every card found must match
            // the zone's orderIndex, and an empty zone counts as incorrect.
            var getCard = dropZones.GetComponentsInChildren<DraggabelItemData>();

            if (getCard.Length > 0)
            {
                foreach (var item in getCard)
                {
                    if (item.correctOrderIndex != dropZones.orderIndex)
                        return false;
                }

                return true;
            }

            return false;
        }

        void CheckTrys()
        {
            // Trace with maxTrys 2. The first miss takes trys to 1 and shows 1. The second miss
            // finds 2-1-1 == 0 and calls EndQuestion(false), which sets trys back to 1; trys is
            // then incremented to 2. The next click finds trys not below maxTrys, sets end and
            // completes the step.
            if (maxTrys - trys - 1 == 0)
                EndQuestion(false);
         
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
            // Sets trys to maxTrys-1, so the following CheckTrys calls finish the quiz in at most
            // two clicks, as traced above.
            trys = maxTrys - 1;
            if (endByUser)
            {
                correctAnswerText.SetActive(true);
                foreach (var item in dropZones)
                {
                    var cards = item.GetComponentsInChildren<DraggableCard>();
                    foreach (var item1 in cards)
                    {
                        // Destroy removes only the DraggableCard component, not its GameObject, so
                        // the placed card objects stay where they are.
                        Destroy(item1);
                    }
                   
                }
               ListInstructionsManager.instance.SetComplete();
                // after correct answers
            
            }
            else
            {
                theCorrectAnswerText.SetActive(true);
                foreach(var item in active)
                    item.SetActive(true);
                foreach(var item in inactive)
                    item.SetActive(false);
                //after wrong answers
                ListInstructionsManager.instance.SetComplete();
            }

           leftTrysText.gameObject.SetActive(false);
        }

        void CheckAllZone()
        {
            foreach (var item in dropZones)
            {
                if(item.transform.childCount == 0)
                {
                    // Each zone's currentGameobject tracks its first child, or null when the zone
                    // is empty. AllAnswerDragged reads this for the answer zones.
                    item.currentGameobject = null;
                }
                else
                item.currentGameobject = item.transform.GetChild(0).gameObject;
            }
            
            foreach (var item in answerZones)
            {
                if(item.transform.childCount == 0)
                {
                    item.currentGameobject = null;
                }
                else
                item.currentGameobject = item.transform.GetChild(0).gameObject;
            }
        }

        /// <summary>
        /// Counts answer zones whose currentGameobject is null and returns true once that count
        /// reaches dropZones.Length. Example: with 4 drop zones and 5 answer zones, it is true as
        /// soon as 4 answer zones are empty.
        /// </summary>
        private bool AllAnswerDragged()
        {
            int counter = 0;
            foreach (var item in answerZones)
            {
                if (item.currentGameobject == null)
                {
                    counter++;
                    if(counter == dropZones.Length)
                        return true;
                }
            }
            return false;
        }

       
    }
}
