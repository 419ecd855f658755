/*
 * Grades an ordering quiz with a limited number of tries. A click on the attached button goes
 * through StartCheck, which only acts on this quiz's step, to ButtonClick, which compares the
 * cards placed in dropZones against each zone's orderIndex. A fully correct placement ends the
 * quiz at once. A wrong or partial one uses a try through CheckTrys, and the last try calls
 * EndQuestion(false) to reveal the answer. Zone contents are read from the transform hierarchy,
 * and CheckAllZone refreshes each zone's currentGameobject whenever a card is dropped on a
 * dropZone.
 */
using Quiz;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Template;
using DropZone = Quiz.DropZone;
using DraggableCard = Quiz.DraggableCard;

namespace ModelingTheExpansionOfTheUniverse377
{
    public class CheckIfDone : MonoBehaviour
    {

        public OrderQuiz columnCards;
        public int maxTrys = 2;
        public int stepIndex;
        public int trys;
        public DropZone[] dropZones, answerZones;
        public GameObject correctAnswerText, theCorrectAnswerText;
        public TextMeshProUGUI leftTrysText;
        public GameObject[] active;     // if wrong answer
        public GameObject[] inactive;   // if wrong answer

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
            // set trys text
            leftTrysText.text = maxTrys.ToString();

            foreach (var item in dropZones)
            {
                item.OnDropEvent.AddListener(CheckAllZone);
            }
        }

        void StartCheck()
        {
            // The last clause lets one more click through after EndQuestion has already called
            // SetComplete. With done set but end still false, that click reaches CheckTrys and
            // completes the step.
            if (ListInstructionsManager.instance.currentIndex == stepIndex && ListInstructionsManager.instance.IsQuiz && (!ListInstructionsManager.instance.Completed || (done && !end)))
            {


                ButtonClick();
            }
        }
        private void ButtonClick()
        {

            print("columnCards" + columnCards.Alldragged());
            if (end)
            {
                StepsOrderTemplate.instance.SetStepCompleted();
            }
            else
            {
                int count = 0;
                if (done)
                {
                    CheckTrys();
                }
                else
                {
                    if (columnCards.Alldragged() && AllAnswerDragged())
                    {
                        // if cards are in order
                        foreach (var item in dropZones)
                        {

                            if (CheckCorrectItem(item))
                                count++;
                        }
                        // Every zone must hold only cards whose correctOrderIndex matches its
                        // orderIndex, and an empty zone counts as wrong.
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
                        // If no card has been dragged yet, the click is ignored and no try is
                        // used.
                        if (CheckIfDragAtLeastOne())
                        {
                            MessageRobot.instance.ShowTextMessageWith("WrongOrder", false, 3);
                            CheckTrys();
                        }
                    }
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
        public bool CheckCorrectItem(DropZone dropZones)
        {
            // The search covers the zone and all its descendants, and a zone holding several cards
            // passes only if every one of them matches.
            DraggabelItemData[] itemds = dropZones.GetComponentsInChildren<DraggabelItemData>();
            if (itemds.Length > 0)
            {
                foreach (var item in itemds)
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

        private void CheckTrys()
        {

            // Trace with maxTrys 2. The first wrong click moves trys from 0 to 1. The second sees
            // 2 - 1 - 1 = 0 and reveals the answer through EndQuestion, which sets trys to 1, and
            // then trys rises to 2. The next click finds trys not below maxTrys and completes the
            // step.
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
                end = true;
                StepsOrderTemplate.instance.SetStepCompleted();
            }



        }
        void EndQuestion(bool endByUser)
        {
            done = true;
            // Pinning trys one below maxTrys means the increment that follows a reveal brings it
            // to maxTrys whatever its earlier count, so the next CheckTrys completes the step.
            trys = maxTrys - 1;

            if (endByUser)
            {
                correctAnswerText.SetActive(true);
                foreach (var item in dropZones)
                {
                    DraggableCard[] draggableCards = item.GetComponentsInChildren<DraggableCard>();
                    foreach (var card in draggableCards)
                    {
                        // Only the DraggableCard components are destroyed, so the card objects
                        // stay in their zones without that behaviour.
                        Destroy(card);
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

        bool AllAnswerDragged()
        {
            int count = 0;
            foreach (var item in answerZones)
            {
                // Counts empty answer zones and succeeds once that count reaches the number of
                // dropZones. With both sets the same size, every answer zone must be empty. With
                // fewer answerZones than dropZones, it never returns true.
                if (item.currentGameobject == null)
                {
                    count++;
                    if (count == dropZones.Length)
                    {
                        return true;
                    }
                }
            }

            return false;
        }
    }
}
