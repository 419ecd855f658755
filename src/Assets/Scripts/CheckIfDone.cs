/*
 * Grades a column-sorting quiz when the button is pressed, comparing the cards in dropZones
 * against their correct column names, with a limited number of tries. CheckAllZone runs after each
 * pointer-up on a drop zone and refreshes which card each zone holds. AllAnswerDragged reads that
 * cache to require every answer zone to be empty. A full match, or running out of tries, calls
 * EndQuestion, which sets done. After that, a further press goes through CheckTrys to set end, and
 * a press with end set completes the step.
 */
using DG.Tweening;
using Quiz;
using Template;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace ChemicalSedimentaryRocksdoIKnowAboutPine244 {
    public class CheckIfDone : MonoBehaviour
    {
        Button button;
        public ColumnCardsManager columnCards;
        /// <summary>
        /// Tries allowed; leftTrysText starts by showing this value.
        /// </summary>
        public int maxTrys = 2;
        public int trys;
        public DropColoumnZone[] dropZones;
        public DropColoumnZone[] answerZones;
        public GameObject correctAnswerText;
        public GameObject theCorrectAnswerText;
        public TextMeshProUGUI leftTrysText;
        public GameObject[] active;
        public GameObject[] inactive;
        /// <summary>
        /// done is set once the question is resolved; end is set when a press should only complete
        /// the step.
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
            foreach (var drop in dropZones)
            {
                drop.OnPointerUpEvent.AddListener(CheckAllZone);
            }
        }

        void StartCheck()
        {
            // Checks run only in quiz mode, and then either before the instruction is completed or
            // after the question is resolved but before end is set.
            if (ListInstructionsManager.instance.IsQuiz && (!ListInstructionsManager.instance.Completed || (done && !end)))
                ButtonClick();
        }

        void ButtonClick()
        {
            if (end)
            {
                StepsOrderTemplate.instance.SetStepCompleted();
                return;
            }
            // Counts drop zones whose cards all belong to that zone's column.
            int counter = 0;
            if (done)
            {
                CheckTrys();
                return;
            }
            // Grading needs every column card placed and no card left in an answer zone. A partial
            // placement with at least one card counts as a wrong try instead, and with nothing
            // placed the press does nothing.
            if (columnCards.Alldragged() && AllAnswerDragged())
            {
                foreach (var item in dropZones)
                {
                    if (CheckCorrectItem(item))
                    {
                        counter++;
                    }
                }
                if (counter == dropZones.Length)
                {
                    end = true;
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
            else
            {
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
        /// Returns true only when the zone holds at least one card and every card's correctColName
        /// equals the zone's colName; an empty zone counts as incorrect.
        /// </summary>
        public bool CheckCorrectItem(DropColoumnZone dropZones)
        {
            DraggedCardData[] cardDatas = dropZones.GetComponentsInChildren<DraggedCardData>();
            if (cardDatas.Length != 0)
            {
                foreach (var item in cardDatas)
                {
                    if (item.correctColName != dropZones.colName)
                    {
                        return false;
                    }
                }

                return true;
            }
            else
                return false;
        }

        void CheckTrys()
        {
            // Example with maxTrys 2: on the first wrong try trys is 0, so 2-0-1 is 1 and trys
            // becomes 1, showing 1 left. On the second, 2-1-1 is 0, so EndQuestion sets trys to 1,
            // which then rises to 2, showing 0.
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
                // Once trys has reached maxTrys, the next call marks the end and completes the
                // step.
                end = true;
                StepsOrderTemplate.instance.SetStepCompleted();
            }
        }

        /// <summary>
        /// endByUser true means a correct answer: each card's DraggableCard component is destroyed
        /// so the card can no longer be dragged. False reveals the correct answer by toggling the
        /// active and inactive objects.
        /// </summary>
        void EndQuestion(bool endByUser)
        {
            done = true;
            // With trys at maxTrys - 1, the increment that follows in CheckTrys brings it to
            // maxTrys, so the next press takes the end branch.
            trys = maxTrys - 1;
            if (endByUser)
            {
                correctAnswerText.SetActive(true);
                foreach (var drop in dropZones)
                {
                    foreach (var item in drop.GetComponentsInChildren<Quiz.DraggableCard>())
                    {
                        Destroy(item);
                    }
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
        /// Caches each zone's first child as currentGameobject, or null when the zone is empty, for
        /// both drop and answer zones. AllAnswerDragged relies on this cache being current.
        /// </summary>
        void CheckAllZone()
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
        /// True when no answer zone holds a card according to the cached currentGameobject; with no
        /// answer zones it is true.
        /// </summary>
        bool AllAnswerDragged()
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
