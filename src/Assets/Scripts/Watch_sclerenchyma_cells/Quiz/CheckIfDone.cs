/*
 * Grades an ordering quiz when the attached button is clicked and limits the number of attempts.
 * StartCheck lets a click through only on the configured instruction step while it is a quiz.
 * ButtonClick then checks every drop zone's cards against that zone's orderIndex. A fully correct
 * placement ends the question at once, while a wrong or partial placement uses up one try through
 * CheckTrys. Running out of tries calls EndQuestion(false), which shows the correct answer. The
 * done and end flags record how far the question has gone and steer later clicks.
 */
using Quiz;
using TMPro;
using Template;
using UnityEngine;
using UnityEngine.UI;
using DropZone = Quiz.DropZone;
using DraggableCard = Quiz.DraggableCard;

namespace Watch_sclerenchyma_cells
{
    /// <summary>
    /// Check if cards dragged to the right place by index
    /// </summary>
    public class CheckIfDone : MonoBehaviour
    {
        public OrderQuiz columnCards;
        public int stepIndex;
        /// <summary>
        /// maxTrys counts the allowed attempts and trys those used; the label shows maxTrys - trys.
        /// </summary>
        public int maxTrys = 2;
        public int trys;

        /// <summary>
        /// done is set once the question has been answered, right or out of tries. end is set once
        /// the step is closed, after which ButtonClick only reports completion again.
        /// </summary>
        bool done;
        bool end;

        public DropZone[] dropZones;
        public DropZone[] answerZones;

        public GameObject correctAnswerText, theCorrectAnswerText;
        public TextMeshProUGUI leftTrysText;

        public GameObject[] active;
        public GameObject[] inactive;

        Button button;

        private void Awake()
        {
            button = GetComponent<Button>();
        }

        private void Start()
        {
            button.onClick.AddListener(StartCheck);
            leftTrysText.text = maxTrys.ToString(); 
        }

        /// <summary>
        /// Check if the quiz is still active
        /// </summary>
        void StartCheck()
        {
            // Passes while the instruction is not completed. After completion it passes only while
            // done is set and end is not, which lets the click after a failed question reach
            // CheckTrys and close the step.
            if (ListInstructionsManager.instance.currentIndex == stepIndex && ListInstructionsManager.instance.IsQuiz && (!ListInstructionsManager.instance.Completed || (done && !end)))
            {
                ButtonClick();
            }
        }
       
        /// <summary>
        /// Do when btn get clicked
        /// </summary>
        void ButtonClick()
        {
            print("columnCards" + columnCards.Alldragged());
            if (end)
            {
                StepsOrderTemplate.instance.SetStepCompleted();
                return;
            }
            int indexRight = 0;

            // After EndQuestion the next click that passes goes straight to CheckTrys, which at
            // that point sets end and completes the step.
            if (done)
            {
                CheckTrys();
                return;
            }

            // Grading needs every card dragged from the column and AllAnswerDragged to hold;
            // otherwise the partial-answer branch below runs.
            if (columnCards.Alldragged() && AllAnswerDragged())
            {
                foreach (DropZone zone in dropZones)
                {
                    if (CheckCorrectItem(zone))
                    {
                        indexRight++;
                    }
                }

                // The answer counts as correct only when every drop zone passes CheckCorrectItem,
                // so one empty zone makes it wrong.
                if (indexRight == dropZones.Length)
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
                // An incomplete answer costs a try only if at least one drop zone holds something;
                // clicking with nothing placed does nothing.
                if(CheckIfDragAtLeastOne())
                {
                    MessageRobot.instance.ShowTextMessageWith("WrongOrder", false, 3f);
                    CheckTrys();
                }
            }
        }

        /// <summary>
        /// Check if at least on is in drop
        /// </summary>
        /// <returns></returns>
        public bool CheckIfDragAtLeastOne()
        {
            // Any child object counts here, not only cards.
            foreach (DropZone zone in dropZones)
            {
                if (zone.transform.childCount > 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Check if item dragged to the right place
        /// </summary>
        /// <param name="dropZones"></param>
        /// <returns></returns>
        public bool CheckCorrectItem(DropZone dropZones)
        {
            // A zone is correct when it holds at least one DraggabelItemData, nested children
            // included, and every one of them has correctOrderIndex equal to the zone's
            // orderIndex. A zone with none is incorrect.
            DraggabelItemData[] itemCheck = dropZones.GetComponentsInChildren<DraggabelItemData>();
            if (itemCheck.Length > 0)
            {
                foreach (DraggabelItemData item in itemCheck)
                {
                    if (item.correctOrderIndex != dropZones.orderIndex)
                    {
                        return false;
                    }
                }
                return true;
            }

            return false;
        }

        /// <summary>
        /// Trace with maxTrys 2 and trys 0. The first wrong answer sets trys to 1, shown as 1. The
        /// second finds 2 - 1 - 1 == 0 and calls EndQuestion(false), which sets trys to 1, and trys
        /// then rises to 2. The next click reaches the else branch and closes the step.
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

            }else
            {
                end = true;
                StepsOrderTemplate.instance.SetStepCompleted();
            }
        }

        void EndQuestion(bool endByUser)
        {
            // Setting trys to maxTrys - 1 leaves exactly one increment for CheckTrys, so the call
            // after that goes past the limit and sets end.
            done = true;
            trys = maxTrys - 1;

            if (endByUser)//Correctly
            {
                correctAnswerText.SetActive(true); 
                foreach (DropZone dropzone in dropZones)//stop the placed cards from being dragged
                {
                    // Removing the DraggableCard components rather than the objects leaves the
                    // placed cards visible but no longer draggable.
                    foreach (DraggableCard item in dropzone.GetComponentsInChildren<DraggableCard>())
                    {
                        Destroy(item);
                    }
                }
                ListInstructionsManager.instance.SetComplete();
            }
            else
            {
                // On failure the correct-answer text is shown and the active/inactive objects are
                // swapped.
                theCorrectAnswerText.SetActive(true);
                foreach (GameObject obj in active)
                {
                    obj.SetActive(true);
                }
                foreach (GameObject obj in inactive)
                {
                    obj.SetActive(false);
                }
                ListInstructionsManager.instance.SetComplete();

            }
            leftTrysText.gameObject.SetActive(false);
        }

        /// <summary>
        /// Check always for drop 
        /// </summary>
        void CheckAllZone()
        {
            // Refreshes currentGameobject in every drop and answer zone from its first child, or
            // sets it to null when the zone is empty. AllAnswerDragged reads these values.
            print("OnDrop active");
                foreach (DropZone dropZone in dropZones)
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

                foreach (DropZone dropZone in answerZones)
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
        /// Counts answer zones whose currentGameobject is null and returns true once that count
        /// reaches the number of drop zones. With four drop zones, it needs four empty answer
        /// zones.
        /// </summary>
        bool AllAnswerDragged()
        {
            int index = 0;
            foreach (DropZone dropZone in answerZones)
            {
                if (dropZone.currentGameobject == null)
                {
                    index++;
                    if (index == dropZones.Length)
                    {
                        return true;
                    }
                }
            }
            return false;
        }


    }
}
