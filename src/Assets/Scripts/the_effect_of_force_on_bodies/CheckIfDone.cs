/*
 * Grades a drag-and-drop column quiz step when its button is pressed, with a limited number of
 * attempts. Each pointer-up on a drop zone refreshes every zone's currentGameobject from its first
 * child. A check needs all column cards dragged and every answer zone emptied, and then counts the
 * drop zones whose cards all name that zone's column. All zones correct ends the question with
 * success; a wrong or partial attempt with at least one card placed uses a try, and running out
 * reveals the answer through the active and inactive lists. Either ending marks the instruction
 * step complete.
 */
using Quiz;
using Template;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.Serialization;

namespace the_effect_of_force_on_bodies
{
    public class CheckIfDone : MonoBehaviour
    {
        public ColumnCardsManager columnCards;
        public int stepIndex;
        public int maxTrys = 2;
        public int trys;
        public DropColoumnZone[] dropZones;

        public DropColoumnZone[] answerZones;
        public GameObject correctAnswerText;
        public GameObject theCorrectAnswerText;
        public TextMeshProUGUI leftTrysText;
        public GameObject[] active;
        public GameObject[] inactive;

        Button button;

        private bool done;
        private bool end;

        private void Awake()
        {
            button = GetComponent<Button>();
        }

        void Start()
        {
            button.onClick.AddListener(StartCheck);
            // The label shows remaining tries and starts at maxTrys.
            leftTrysText.text = maxTrys.ToString();
            foreach (DropColoumnZone zone in dropZones)
            {
                // Listeners are registered only on dropZones, but CheckAllZone also refreshes
                // answerZones.
                zone.OnPointerUpEvent.AddListener(CheckAllZone);
            }
        }

        void StartCheck()
        {
            // Grading runs only while the instruction list is on this stepIndex, in quiz mode and
            // not yet completed.
            if (ListInstructionsManager.instance.currentIndex == stepIndex &&
                ListInstructionsManager.instance.IsQuiz && ListInstructionsManager.instance.Completed == false)
            {
                ButtonClick();
            }
        }

        void ButtonClick()
        {
            // After the question has ended, later clicks only mark the step complete again.
            if (end)
            {
                ListInstructionsManager.instance.SetComplete();
                return;
            }

            int correctAnswer = 0;
            // done is set by EndQuestion; from then on clicks go through CheckTrys instead of
            // regrading.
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
                        correctAnswer++;
                    }
                }

                // Only a full count passes, and a zone holding no card counts as wrong.
                if (correctAnswer == dropZones.Length)
                {
                    end = true;
                    MessageRobot.instance.ShowTextMessageWith("RightOrder",
                        false, 3);
                    EndQuestion(true);
                }
                else
                {
                    MessageRobot.instance.ShowTextMessageWith("WrongOrder",
                        false, 3);
                    CheckTrys();
                }
            }
            else
            {
                // Pressing check with no card placed does nothing and costs no try.
                if (CheckIfDragAtLeastOne())
                {
                    MessageRobot.instance.ShowTextMessageWith("WrongOrder", false, 3);
                    CheckTrys();
                }
            }
        }

        /// <summary>
        /// Reads child counts directly, not the cached currentGameobject.
        /// </summary>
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
        /// True only when the zone holds at least one DraggedCardData, searched through its whole
        /// hierarchy, and every one names this zone's colName.
        /// </summary>
        public bool CheckCorrectItem(DropColoumnZone dropZones)
        {
            DraggedCardData[] items = dropZones.GetComponentsInChildren<DraggedCardData>();

            bool correct = true;
            if (items.Length > 0)
            {
                foreach (var item in items)
                {
                    if (item.correctColName != dropZones.colName)
                    {
                        correct = false;
                    }
                }
            }
            else
            {
                correct = false;
            }

            return correct;
        }

        /// <summary>
        /// Example with maxTrys 2: the first miss leaves trys 1 and shows 1. The second miss hits
        /// 2-1-1 = 0, so EndQuestion(false) pins trys at 1, and the increment below makes it 2. A
        /// further click after that fails trys &lt; maxTrys, so end is set and the step is
        /// completed.
        /// </summary>
        void CheckTrys()
        {
            if (maxTrys - trys - 1 == 0)
            {
                EndQuestion(false);
            }

            if (trys < maxTrys)
            {
                trys += 1;
                leftTrysText.text = (maxTrys - trys).ToString();
            }
            else
            {
                end = true;
                ListInstructionsManager.instance.SetComplete();
            }
        }

        void EndQuestion(bool endByUser)
        {
            done = true;
            // Pinned one below the limit so that the increment in CheckTrys lands exactly on
            // maxTrys.
            trys = maxTrys - 1;
            if (endByUser)
            {
                correctAnswerText.SetActive(true);
                foreach (var item in dropZones)
                {
                    foreach (var item1 in item.GetComponentsInChildren<Quiz.DraggableCard>())
                    {
                        // Destroys only the DraggableCard components, so the placed cards stay
                        // visible but can no longer be dragged.
                        Destroy(item1);
                    }
                }

                ListInstructionsManager.instance.SetComplete();
            }
            else
            {
                // On failure the correct answer is shown, and the two Inspector lists swap which
                // objects are visible.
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

            // The remaining-tries label is hidden on either ending.
            leftTrysText.gameObject.SetActive(false);
        }

        /// <summary>
        /// Only the first child is recorded, so a zone holding several cards still stores just one.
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
        /// True when no answer zone still holds a card, judged from the values CheckAllZone cached
        /// at the last pointer-up; an empty answerZones array returns true.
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
