/*
 * Grades a column drag-and-drop quiz for one step and hides the instruction navigation until the
 * question is finished. Pointer-up on either zone set runs CheckAllZone to record each zone's
 * first child. The button runs ButtonClick, which grades through each drop zone's own
 * CheckCorrectItem once all cards are dragged. A wrong answer costs a try through CheckTrys, and a
 * right answer or the last try runs EndQuestion. EndQuestion shows the result, hides the button
 * and counter, and calls EnableSwitch to bring back the next and previous buttons. OnEnable hides
 * those buttons while this step is current and unfinished, and OnDisable shows them again in every
 * case.
 */
using UnityEngine;
using UnityEngine.UI;
using Template;
using TMPro;
using Quiz;

namespace MagnetProperties_JO_288
{
    public class CheckIfDone : MonoBehaviour
    {
        public Button button;
        [SerializeField]
        int maxTrys = 2;
        [SerializeField]
        private DropColoumnZone[] dropZones;
        [SerializeField]
        private DropColoumnZone[] dragZones;
        [SerializeField]
        private ColumnCardsManager columnCards;
        [SerializeField]
        private GameObject panel;
        [SerializeField]
        private string wrongAnswerMessage;
        [SerializeField]
        private GameObject correctAnswerText;
        [SerializeField]
        private GameObject theCorrectAnswerText;
        [SerializeField]
        private TextMeshProUGUI leftTrysText;
        [SerializeField]
        private GameObject[] active;
        [SerializeField]
        private GameObject[] inactive;
        [SerializeField]
        private GameObject[] activeWithUser;
        [SerializeField]
        private GameObject[] inactiveWithUser;
        [SerializeField]
        private GameObject blockPanel;
        [SerializeField]
        int trys;
        /// <summary>
        /// isCorrectEvents is invoked only for a fully correct answer, before EndQuestion runs.
        /// </summary>
        public UnityEngine.Events.UnityEvent isCorrectEvents;
        public int stepIndex;

        bool done;
        bool end;


        /// <summary>
        /// Awake sets the counter text before any Start runs.
        /// </summary>
        void Awake()
        {
            leftTrysText.text = maxTrys.ToString();
        }

        void Start()
        {
            button.onClick.AddListener(ButtonClick);
            foreach (var item in dropZones)
            {
                item.OnPointerUpEvent.AddListener(CheckAllZone);
            }
            foreach (var item in dragZones)
            {
                item.OnPointerUpEvent.AddListener(CheckAllZone);
            }
        }

        private void OnEnable()
        {
            EnableSwitch();
        }
        private void OnDisable()
        {
            // Disabling restores navigation and step switching whether or not the question is
            // done, so leaving the step never leaves the buttons hidden.
            UIReferncePanels.instance.languageUIElemnets[SettingsManager.instance.LanguageIndex].uIObjectElemnets[2].obj.GetComponent<NavigationInstructions>().nextbutton.gameObject.SetActive(true);
            UIReferncePanels.instance.languageUIElemnets[SettingsManager.instance.LanguageIndex].uIObjectElemnets[2].obj.GetComponent<NavigationInstructions>().prevbutton.gameObject.SetActive(true);
            if (EventsManager.instance)
            {
                EventsManager.instance.EnableSwitchStepsOrder();
                EventsManager.instance.EnableSwitchStepsOrder1();
            }

        }

        public void ButtonClick()
        {
            // end is reached after a right answer or the final CheckTrys, and later calls only
            // repeat SetStepCompleted for stepIndex.
            if (end)
            {
                StepsOrderTemplate.instance.SetStepCompleted(stepIndex);
                return;
            }
            int correctColiedDone = 0;
            if (done)
            {
                CheckTrys();
                return;
            }
            // Grading needs only ColumnCardsManager.Alldragged. CheckAllZone refreshes the
            // dragZones, but they are not read here.
            if (columnCards.Alldragged())
            {
                foreach (var item in dropZones)
                {
                    if (item.CheckCorrectItem())
                        correctColiedDone++;
                }
                if (correctColiedDone == dropZones.Length)
                {
                    end = true;
                    isCorrectEvents.Invoke();
                    EndQuestion(true);
                }
                else
                {
                    MessageRobot.instance.ShowTextMessageWith(wrongAnswerMessage, false, 3);
                    CheckTrys();
                }
            }
            else
            {
                // A click with no card in any drop zone costs no try.
                if (CheckIfDragAtLeastOne())
                {
                    MessageRobot.instance.ShowTextMessageWith(wrongAnswerMessage, false, 3);
                    CheckTrys();
                }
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


        void CheckTrys()
        {
            // With maxTrys 2, the second wrong answer finds 2-1-1 = 0 and ends the question.
            // EndQuestion sets trys to 1 and the increment then makes it 2, so a further call
            // takes the else branch and completes the step.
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
                StepsOrderTemplate.instance.SetStepCompleted(stepIndex);
            }

        }

        void EndQuestion(bool endByUser)
        {
            done = true;
            trys = maxTrys - 1;
            // The correct-answer text is shown for a right answer, while on failure the solution
            // objects are toggled instead. activeWithUser and inactiveWithUser are toggled in both
            // cases.
            if (endByUser)
                correctAnswerText.SetActive(true);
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
            }

            foreach (var item in activeWithUser)
            {
                item.SetActive(true);
            }
            foreach (var item in inactiveWithUser)
            {
                item.SetActive(false);
            }

            // Hiding the button stops further grading through it.
            button.gameObject.SetActive(false);
            leftTrysText.gameObject.SetActive(false);

            // done is already true here, so EnableSwitch restores navigation if this is the
            // current step.
            EnableSwitch();
        }

        public void EnableSwitch()
        {
            // Acts only when the instruction list is on this step; on other steps the navigation
            // buttons are left as they are.
            if (ListInstructionsManager.instance.currentIndex == stepIndex)
            {
                if (done)
                {
                    // NavigationInstructions is looked up on element 2 of the current language's
                    // UI list at each call, so the active language is read fresh each time.
                    UIReferncePanels.instance.languageUIElemnets[SettingsManager.instance.LanguageIndex].uIObjectElemnets[2].obj.GetComponent<NavigationInstructions>().nextbutton.gameObject.SetActive(true);
                    UIReferncePanels.instance.languageUIElemnets[SettingsManager.instance.LanguageIndex].uIObjectElemnets[2].obj.GetComponent<NavigationInstructions>().prevbutton.gameObject.SetActive(true);
                    if (EventsManager.instance)
                    {
                        EventsManager.instance.EnableSwitchStepsOrder();
                        EventsManager.instance.EnableSwitchStepsOrder1();

                    }
                }
                else
                {
                    UIReferncePanels.instance.languageUIElemnets[SettingsManager.instance.LanguageIndex].uIObjectElemnets[2].obj.GetComponent<NavigationInstructions>().nextbutton.gameObject.SetActive(false);
                    UIReferncePanels.instance.languageUIElemnets[SettingsManager.instance.LanguageIndex].uIObjectElemnets[2].obj.GetComponent<NavigationInstructions>().prevbutton.gameObject.SetActive(false);
                }
            }
        }
        /// <summary>
        /// Sets currentGameobject to each zone's first child, or to null for an empty zone, for
        /// both zone sets.
        /// </summary>
        public void CheckAllZone()
        {
            print("DropColoumnZone");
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
            foreach (var item in dragZones)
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
    }
}
