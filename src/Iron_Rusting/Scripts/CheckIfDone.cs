/*
 * Checks a drag-and-drop column quiz when its button is pressed, allowing a limited number of
 * wrong tries. Pointer-up on any drop zone refreshes what each zone holds. The button then
 * requires every card to be placed and the answer zones to be empty, and compares each card's
 * column with its zone. The result either solves the question or costs a try. After the question
 * ends, one more press completes the step.
 */
using UnityEngine;
using UnityEngine.UI;
using Template;
using TMPro;
using Quiz;

namespace Iron_Rusting
{
    public class CheckIfDone : MonoBehaviour
    {
        public ColumnCardsManager columnCards;

        public DropColoumnZone[] dropZones;
        public DropColoumnZone[] answerZones;
        public int stepIndex,maxTrys = 2, trys;
        public GameObject correctAnswerText, theCorrectAnswerText;
        public TextMeshProUGUI leftTrysText;
        public GameObject[] active, inactive;

        Button button;
        bool done,end;

        void Awake()
        {
            button = GetComponent<Button>();
        }

        void Start()
        {
            button.onClick.AddListener(StartCheck);
            leftTrysText.text = maxTrys.ToString();
            foreach (var dropzone in dropZones)
            {
                dropzone.OnPointerUpEvent.AddListener(CheckAllZone);
            }
        }
        void StartCheck()
        {
            // Runs only at stepIndex in quiz mode. It also needs either an incomplete instruction,
            // or a revealed question whose end isn't yet set, which lets the post-reveal press
            // through.
            if (ListInstructionsManager.instance.currentIndex == stepIndex && ListInstructionsManager.instance.IsQuiz
                                                                          && (!ListInstructionsManager.instance.Completed || (done && !end)))
            {
                ButtonClick();
            }
        }
        void ButtonClick()
        {
            if (end) { StepsOrderTemplate.instance.SetStepCompleted(); return; }
            int index = 0;
            if (done) { CheckTrys(); return; }
            // A zone scores only if it holds cards and every card's correctColName matches its
            // colName. All zones must score for success.
            if (columnCards.Alldragged() && AllAnswerDragged())
            {


                foreach (var dropzone in dropZones)
                {
                    if (CheckCorrectItem(dropzone))
                    {
                        index++;
                    }
                }
                if (index == dropZones.Length)
                {
                    end = true;
                    StepsOrderTemplate.instance.SetStepCompleted();
                    MessageRobot.instance.ShowTextMessageWith("RightOrder", false, 3.0f);
                    EndQuestion(true);
                }
                else
                {
                    MessageRobot.instance.ShowTextMessageWith("WrongOrder", false, 3.0f);
                    CheckTrys();
                }
            }
            else
            {
                // If nothing was dragged, the press is ignored and costs no try; a partial
                // placement counts as a wrong try.
                if (CheckIfDragAtLeastOne())
                {
                    MessageRobot.instance.ShowTextMessageWith("WrongOrder", false, 3.0f);
                    CheckTrys();
                }
            }
        }
        public bool CheckIfDragAtLeastOne()
        {
            foreach (DropColoumnZone dropzone in dropZones)
            {
                if (dropzone.transform.childCount > 0)
                    return true;
            }
            return false;
        }
        public bool CheckCorrectItem(DropColoumnZone dropZones)
        {
            var childCards = dropZones.GetComponentsInChildren<DraggedCardData>();
            if (childCards.Length != 0)
            {
                foreach (var child in childCards)
                {
                    if (child.correctColName != dropZones.colName)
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
            // With maxTrys 2: the first wrong try raises trys from 0 to 1. On the second, 2-1-1 is
            // 0, so the question ends with the answer shown and trys climbs to 2. The next press
            // finds trys not below maxTrys, sets end and completes the step.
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
            // Pins trys one below maxTrys so the CheckTrys call that follows raises it to maxTrys,
            // and the next press takes the completing branch.
            trys = maxTrys - 1;
            if (endByUser)
            {
                correctAnswerText.SetActive(true);
                foreach (var zone in dropZones)
                {
                    // Removes only the DraggableCard components, leaving the solved cards where
                    // they are.
                    foreach (var c in zone.GetComponentsInChildren<Quiz.DraggableCard>())
                    {
                        Destroy(c);
                    }
                }
                ListInstructionsManager.instance.SetComplete();
            }
            else
            {
                theCorrectAnswerText.SetActive(true);
                foreach (var a in active)
                {
                    a.SetActive(true);
                }
                foreach (var i in inactive)
                {
                    i.SetActive(false);
                }

                ListInstructionsManager.instance.SetComplete();
            }
            leftTrysText.gameObject.SetActive(false);
        }
        void CheckAllZone()
        {
            foreach (var drop in dropZones)
            {
                if (drop.transform.childCount == 0)
                {
                    drop.currentGameobject = null;
                }
                else
                {
                    // Only the first child is recorded, even when a zone holds several cards.
                    drop.currentGameobject = drop.transform.GetChild(0).gameObject;
                }

            }
            foreach (var drop in answerZones)
            {
                if (drop.transform.childCount == 0)
                {
                    drop.currentGameobject = null;
                }
                else
                {
                    drop.currentGameobject = drop.transform.GetChild(0).gameObject;
                }

            }



        }
        bool AllAnswerDragged()
        {
            // True when every answer zone is empty, meaning every card has left its starting zone.
            // An empty answerZones array also gives true.
            foreach (var drop in answerZones)
            {
                if (drop.currentGameobject != null)
                {
                    return false;
                }
            }
            return true;

        }
    }

}
