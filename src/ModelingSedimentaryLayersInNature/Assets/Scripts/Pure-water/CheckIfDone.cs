/*
 * Grades a drag-and-drop column quiz when its button is pressed. Cards in dropZones are checked
 * against each zone's colName, and answerZones are the zones the cards start in. A full check
 * happens only once every card is placed and every answer zone is empty, as tracked by
 * CheckAllZone after each pointer release. A right answer ends the question and completes the
 * step. A wrong or partial placement uses up a try, and running out of tries shows the correct
 * answer. After the answer is shown, one more press moves on.
 */
using TMPro;
using Quiz;
using Template;
using UnityEngine;
using UnityEngine.UI;

namespace PureWater
{
    public class CheckIfDone : MonoBehaviour
    {
        public ColumnCardsManager columnCards;
        public int stepIndex;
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
        bool done;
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
                zone.OnPointerUpEvent.AddListener(CheckAllZone);
            }
        }

        private void StartCheck()
        {
            // Presses are ignored outside this quiz step. Once the instruction list is completed,
            // they count only while the answer is shown and the quiz hasn't ended.
            if (ListInstructionsManager.instance.currentIndex == stepIndex
                && ListInstructionsManager.instance.IsQuiz && (!ListInstructionsManager.instance.Completed || (done && !end)))
            {
                ButtonClick();
            }
        }

        void ButtonClick()
        {
            if (end)
            {
                StepsOrderTemplate.instance.SetStepCompleted();
                return;
            }

            int count = 0;

            if (done)
            {
                CheckTrys();
                return;
            }

            if (columnCards.Alldragged() && AllAnswerDragged())
            {
                foreach (var zone in dropZones)
                {
                    if (CheckCorrectItem(zone))
                    {
                        count++;
                    }
                }
     
                if (count == dropZones.Length)
                {
                    end = true;
                    StepsOrderManager.instance.SetStepCompleted();
                    MessageRobot.instance.ShowTextMessageWith("RightOrder", false, 3);
                    EndQuestion(true);
                }
                else
                {
                    MessageRobot.instance.ShowTextMessageWith("WrongOrder", false, 3);
                    CheckTrys();
                }
                return;
            }
            // If nothing has been placed at all, the press does nothing and costs no try.
            if (CheckIfDragAtLeastOne())
            {
                MessageRobot.instance.ShowTextMessageWith("WrongOrder", false, 3);
                CheckTrys();
            }
        }

        public bool CheckIfDragAtLeastOne()
        {
            foreach (var zone in dropZones)
            {
                if(zone.transform.childCount > 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The parameter is a single zone despite its name. A zone with no cards counts as wrong,
        /// and one card with another correctColName fails the whole zone.
        /// </summary>
        public bool CheckCorrectItem(DropColoumnZone dropZones)
        {
            DraggedCardData[] cardDatas = dropZones.GetComponentsInChildren<DraggedCardData>();
            
            if (cardDatas.Length != 0)
            {
                foreach (var card in cardDatas)
                {
                    if (card.correctColName != dropZones.colName)
                    {
                        return false;
                    }
                }
            }
            else
            {
                return false;
            }
 
            return true;
        }

        void CheckTrys()
        {
            // Trace with maxTrys 2: the first wrong press leaves 1 try. The second finds 2 - 1 - 1
            // = 0, shows the answer through EndQuestion, and trys becomes 2. The next press
            // arrives through done, falls to the else branch and completes the step.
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
                //can go next step
                end = true;
                StepsOrderTemplate.instance.SetStepCompleted();
            }
        }

        void EndQuestion(bool endByUser)
        {
            done = true;
            // Setting trys to maxTrys - 1 means the increment in CheckTrys right after a failed
            // end brings it to maxTrys. The next press then takes the else branch.
            trys = maxTrys - 1;
            if (endByUser)
            {
                correctAnswerText.SetActive(true);
                foreach (var zone in dropZones)
                {
                    Quiz.DraggableCard[] cardItem = zone.GetComponentsInChildren<Quiz.DraggableCard>();

                    foreach (var item in cardItem)
                    {
                        // Only the DraggableCard components are destroyed, so the cards stay in
                        // place but can no longer be dragged.
                        Destroy(item);
                    }
                }
                ListInstructionsManager.instance.SetComplete();
            }
            else
            {
                theCorrectAnswerText.SetActive(true);
                foreach (var activeItem in active)
                {
                    activeItem.SetActive(true);
                }
                foreach (var inactiveItem in inactive)
                {
                    inactiveItem.SetActive(false);
                }
                ListInstructionsManager.instance.SetComplete();
            }
            leftTrysText.gameObject.SetActive(false);
        }
        /// <summary>
        /// Runs on pointer release over any drop zone. It caches each zone's first child, or null
        /// when the zone is empty, for AllAnswerDragged.
        /// </summary>
        void CheckAllZone()
        {
            foreach (var zone in dropZones)
            {
                if(zone.transform.childCount == 0)
                {
                    zone.currentGameobject = null;
                }
                else
                {
                    zone.currentGameobject = zone.transform.GetChild(0).gameObject;
                }
            }
            foreach (var zone in answerZones)
            {
                if (zone.transform.childCount == 0)
                {
                    zone.currentGameobject = null;
                }
                else
                {
                    zone.currentGameobject = zone.transform.GetChild(0).gameObject;
                }
            }
        }

        bool AllAnswerDragged()
        {
            // Returns true only when every answer zone is empty, as of the last CheckAllZone
            // refresh.
            foreach (var zone in answerZones)
            {
                if(zone.currentGameobject != null)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
