/*
 * Grades a card-sorting question through a Button on the same GameObject and counts the tries
 * left. When ColumnCardsManager.Alldragged is true, a click checks every drop zone against its
 * colName. A full match completes the step and ends the question; anything else shows a
 * wrong-order message and uses a try. When the tries run out, EndQuestion shows the correct answer
 * and toggles the active and inactive objects. Once end is set, the next click completes the step
 * and switches from switchersOld to switchers. CheckAllZone updates each zone's currentGameobject
 * after every pointer-up.
 */
using UnityEngine;
using Template;
using TMPro;
using UnityEngine.UI;
using UnityEngine.Events;
using DG.Tweening;
using Quiz;

namespace UseTheUniversalIndicator
{
    public class CheckIfDone: MonoBehaviour
    {
        [SerializeField] ColumnCardsManager columnCards;
        [SerializeField] GameObject panel;
        /// <summary>
        /// Counts wrong answers; leftTrysText shows maxTrys minus this value.
        /// </summary>
        [SerializeField] int trys;
        [SerializeField] int maxTrys = 2;
        [SerializeField] DropColoumnZone[] dropZones;
        [SerializeField] GameObject correctAnswerText;
        [SerializeField] GameObject theCorrectAnswerText;

        [SerializeField] TextMeshProUGUI leftTrysText;

        [SerializeField] GameObject[] active;
        [SerializeField] GameObject[] inactive;

        public Button button;

        public GameObject switchersOld;
        public GameObject switchers;

        /// <summary>
        /// done is set by EndQuestion and makes later clicks only count tries; end makes the next
        /// click finish the step without grading.
        /// </summary>
        bool done;
        bool end;


        void Awake()
        {
            button = GetComponent<Button>();
        }
        
        void Start()
        {
            button.onClick.AddListener(() => ButtonClick());
            leftTrysText.text = maxTrys.ToString();

            foreach (DropColoumnZone dz in dropZones)
            {
                dz.OnPointerUpEvent.AddListener(()=>CheckAllZone());
            }
        }


        void ButtonClick()
        {
            if (end)
            {
                // This branch completes the step and swaps the switchers, with no grading.
                StepsOrderTemplate.instance.SetStepCompleted();
                switchersOld.SetActive(false);
                switchers.SetActive(true);
                return;
            }

            int count = 0;
            if (done)
            {
                CheckTrys();
                return;
            }


            // The count is compared with dropZones.Length below, so a single zone whose first card
            // does not match means a wrong order.
            if (columnCards.Alldragged())
            { 
                foreach (DropColoumnZone dz in dropZones)
                {
                    if (CheckCorrectItem(dz))
                    {
                        count++;
                    }
                }
                if (count == dropZones.Length)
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
                // With some cards placed but not all, the click counts as a wrong answer; with
                // none placed, the click does nothing.
                if (CheckIfDragAtLeastOne())
                {
                    MessageRobot.instance.ShowTextMessageWith("WrongOrder", false, 3);
                    CheckTrys();
                }
            }
        }

        public bool CheckIfDragAtLeastOne()
        {
         
            foreach (DropColoumnZone dz in dropZones)
            {
                if (dz.transform.childCount > 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Decides from the first DraggedCardData found under the zone: true if its correctColName
        /// equals the zone's colName, false if it differs or the zone holds none.
        /// </summary>
        public bool CheckCorrectItem(DropColoumnZone dropZones)
        {
            DraggedCardData[] draggedItems; 
            draggedItems = dropZones.GetComponentsInChildren<DraggedCardData>();
            for (int i = 0; i < draggedItems.Length;i++)
            {
                if (draggedItems[i].correctColName == dropZones.colName)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// Worked with maxTrys 2: the first wrong answer takes trys from 0 to 1 and shows 1. The
        /// second gives 2-1-1 = 0, so EndQuestion(false) runs and sets trys to 1, and the increment
        /// then makes it 2. The next click goes through the done branch, finds trys not below
        /// maxTrys, sets end and completes the step.
        /// </summary>
        void CheckTrys()
        {
            if(maxTrys - trys - 1 == 0)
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

        void EndQuestion(bool endByUser)
        {
            done = true;
            // Setting trys to maxTrys - 1 means one more CheckTrys increment reaches maxTrys, so
            // the call after that takes the else branch.
            trys = maxTrys - 1;

            if (endByUser)
            {
                correctAnswerText.SetActive(true);
                switchersOld.SetActive(false);
                switchers.SetActive(true);
                ListInstructionsManager.instance.SetComplete();
            }
            else
            {
                theCorrectAnswerText.SetActive(true);
                switchersOld.SetActive(false);
                switchers.SetActive(true);
                foreach (GameObject go in active)
                {
                    go.SetActive(true);
                }

                foreach (GameObject go in inactive)
                {
                    go.SetActive(false);
                }
                ListInstructionsManager.instance.SetComplete();
            }

            // The remaining-tries text is hidden on both outcomes.
            leftTrysText.gameObject.SetActive(false);
        }
        /// <summary>
        /// Re-reads every zone: an empty zone gets null, otherwise its first child.
        /// </summary>
        void CheckAllZone()
        {
            foreach(DropColoumnZone dc in dropZones)
            {
                if (dc.transform.childCount == 0)
                {
                    dc.currentGameobject = null;
                }
                else
                {
                    dc.currentGameobject = dc.transform.GetChild(0).gameObject;
                }
            }
        }
    }
}
