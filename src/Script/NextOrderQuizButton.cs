/*
 * Drives the check button of an ordering quiz that allows a limited number of tries. A click
 * grades the cards placed in dropZones. If every zone holds a card whose correctOrderIndex matches
 * the zone's orderIndex, the question ends as solved. Otherwise a wrong-order message is shown and
 * a try is used, and running out of tries ends the question by revealing the correct answer. A
 * click with no card placed only shows an alert and costs no try.
 */
using UnityEngine;
using UnityEngine.UI;
using Quiz;
using TMPro;
using Template;
using DropZone = Quiz.DropZone;
using DraggableCard = Quiz.DraggableCard;

namespace CharacteristicsOfProtists
{
    public class NextOrderQuizButton : MonoBehaviour
    {
        [SerializeField] OrderQuiz columnCards;
        [SerializeField] GameObject panel;
        /// <summary>
        /// Counts tries already used; leftTrysText shows maxTrys minus this value.
        /// </summary>
        [SerializeField] int trys = 0;
        [SerializeField] int maxTrys = 2;
        [SerializeField] DropZone[] dropZones;
        [SerializeField] GameObject correctAnswerText, theCorrectAnswerText;
        [SerializeField] TextMeshProUGUI leftTrysText;
        [SerializeField] GameObject[] active;
        [SerializeField] GameObject[] inactive;
        [SerializeField] GameObject switcher;

        public Button button;
        public DraggableCard[] cardsButton;
        /// <summary>
        /// done is set by EndQuestion, after which clicks only run CheckTrys; end makes ButtonClick
        /// return at once.
        /// </summary>
        bool done;
        bool end;
        void Awake()
        {
            button = GetComponent<Button>();
        }
        void Start()
        {
            button.onClick.AddListener(ButtonClick);
            leftTrysText.text = maxTrys.ToString();
        }

        void ButtonClick()
        {
            if (end)
                return;

            // Counts zones graded correct; only a count equal to dropZones.Length is a solved
            // answer.
            int c = 0;
            if (done)
            {
                CheckTrys();
            }
            else
            {
                if (columnCards.Alldragged())
                {
                    foreach (DropZone item in dropZones)
                    {

                        if (CheckCorrectItem(item))
                        {
                            c++;
                        }
                    }
                    // An empty dropZones array gives c equal to 0 and Length equal to 0, so it
                    // would count as solved.
                    if (c == dropZones.Length)
                    {
                        end = true;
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
                    
                        // With some but not all cards placed, the answer is treated as wrong and
                        // uses a try.
                        if (CheckIfDragAtLeastOne())
                        {
                            MessageRobot.instance.ShowTextMessageWith("WrongOrder", false, 3);
                            CheckTrys();
                        }
                        else {
                        MessageRobot.instance.ShowTextMessageWithSizeEXPType("AlertAtLeastone", false, 3,MessageSize.Samll,ExpiremntType.Non);
                    }

                }
            }
        }

        /// <summary>
        /// True as soon as any zone has at least one child transform, that is, a card dropped into
        /// it.
        /// </summary>
        public bool CheckIfDragAtLeastOne()
        {
            foreach (DropZone item in dropZones)
            {
                if (item.transform.childCount > 0)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Grades a zone by the first DraggabelItemData that GetComponentsInChildren returns for
        /// it. The loop returns on its first pass, so only that item decides, and a zone with none
        /// is graded incorrect.
        /// </summary>
        public bool CheckCorrectItem(DropZone dropZones)
        {
            var itemsInDropzone = dropZones.GetComponentsInChildren<DraggabelItemData>();

            for (int i = 0; i < itemsInDropzone.Length; i++)
            {
                if (itemsInDropzone[i].correctOrderIndex == dropZones.orderIndex)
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
        /// Trace with maxTrys 2: the first wrong click takes trys to 1 and shows 1. The second
        /// finds 2-1-1 equal to 0, calls EndQuestion(false), then takes trys to 2. The next click,
        /// now with done set, finds trys not below maxTrys and sets end.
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
                end = true;
        }



        /// <summary>
        /// Setting trys to maxTrys-1 means the next CheckTrys call goes through the ending branch
        /// again. endByUser true is the solved path, which locks the cards. False reveals the
        /// answer by switching the active and inactive groups. Both paths mark the instruction
        /// complete, hide the switcher and hide the tries counter.
        /// </summary>
        void EndQuestion(bool endByUser)
        {
            done = true;
            trys = maxTrys - 1;

            if (endByUser)
            {
                correctAnswerText.SetActive(true);
                ListInstructionsManager.instance.SetComplete();
                switcher.SetActive(false);
                foreach (DraggableCard cardBtn in cardsButton)
                {
                    cardBtn.enabled = false;
                }
            }
            else
            {
                theCorrectAnswerText.SetActive(true);
                foreach (GameObject activeItem in active)
                {
                    activeItem.SetActive(true);
                }
                foreach (GameObject inactiveItem in inactive)
                {
                    inactiveItem.SetActive(false);
                }
                ListInstructionsManager.instance.SetComplete();
                switcher.SetActive(false);

            }

            leftTrysText.gameObject.SetActive(false);
        }

    }
}
