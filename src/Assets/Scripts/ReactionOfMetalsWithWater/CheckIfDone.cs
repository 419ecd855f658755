/*
 * Runs a drag-and-drop column quiz with a limited number of tries. Every drop and drag zone calls
 * CheckAllZone on pointer-up, which sets each zone's currentGameobject to its first child or null.
 * The button first checks that all cards are placed and counts the drop zones holding the correct
 * card. If every zone is correct it fires isCorrectEvents and ends as a success. Otherwise it uses
 * a try, and when a try would leave none, the question ends showing the correct answer and
 * switching the active and inactive objects. OnDisable shows the navigation buttons again and
 * re-enables both kinds of step switching.
 */
using Quiz;
using Template;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace ReactionOfMetalsWithWater
{
    public class CheckIfDone : MonoBehaviour
    {
          
        public Button button;

        [SerializeField]
        private DropColoumnZone[] dropZones;
        [SerializeField]
        private DropColoumnZone[] dragZones;
        [SerializeField]
        ColumnCardsManager columnCards;
        [SerializeField]
        private GameObject panel;
        [SerializeField]
        private float feedbackRemoveTime = 2f;

        [Space]
        [SerializeField]
        private GameObject correctAnswerText;
        [Space]
        [SerializeField]
        private GameObject theCorrectAnswerText;
        [SerializeField]
        private TextMeshProUGUI leftTrysText;
        [SerializeField]
        private GameObject[] active;
        [SerializeField]
        private GameObject[] inactive;

        [SerializeField]
        private int maxTrys = 2;
        /// <summary>
        /// trys counts the attempts used, and leftTrysText shows maxTrys minus trys.
        /// </summary>
        [SerializeField]
        private int trys = 0;

        public UnityEvent isCorrectEvents;


        bool done = false;
        private void Awake()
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


        private void OnDisable()
        {
            // The navigation buttons are those of UI object element 2 for the current language
            // index.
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
            int co = 0;
            // After the question has ended, a click goes straight to CheckTrys and is not marked
            // again.
            if (done)
            {
                CheckTrys();
                return;
            }

            if (columnCards.Alldragged())
            {
                foreach (var item in dropZones)
                {
                    if (item.CheckCorrectItem())
                    {
                        co++;
                    }
                }
                // Success needs every drop zone to report CheckCorrectItem, so one wrong card
                // sends the click to CheckTrys.
                if (co == dropZones.Length)
                {
                    isCorrectEvents.Invoke();
                    EndQuestion(true);
                }
                else CheckTrys();
            }
            else
             if (CheckIfDragAtLeastOne())
            {
                CheckTrys();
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
        private void CheckTrys()
        {
            // With maxTrys 2, the first wrong click leaves trys at 0, so 2-0-1 is 1 and the
            // question goes on, then trys becomes 1 and the text shows "1". On the second wrong
            // click 2-1-1 is 0, so EndQuestion(false) runs, then trys becomes 2 and the text shows
            // "0".
            if ((maxTrys - trys - 1) == 0)
            {
                EndQuestion(false);
            }

            if (trys < maxTrys)
            {
                trys++;
                leftTrysText.text = (maxTrys - trys).ToString();
            }


        }

        private void EndQuestion(bool endByUser)
        {
            done = true;
            // Setting trys to maxTrys-1 means any later CheckTrys call meets the end condition
            // again.
            trys = maxTrys - 1;
            if (endByUser)
            {
                foreach (var item in dropZones)
                {
                    // Each placed card is locked by destroying its DraggableCard. This relies on
                    // currentGameobject having been set by CheckAllZone.
                    Destroy(item.currentGameobject.GetComponent<Quiz.DraggableCard>());
                }
                correctAnswerText.SetActive(true);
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
            }

            // Both outcomes complete the instruction and hide the button and the tries counter.
            ListInstructionsManager.instance.SetComplete();
            button.gameObject.SetActive(false);
            leftTrysText.gameObject.SetActive(false);
        }
        public void CheckAllZone()
        {
            foreach (var item in dropZones)
            {
                // An empty zone clears its reference; otherwise the zone's first child is taken as
                // its card.
                if (item.transform.childCount == 0)
                {
                    item.currentGameobject = null;
                    continue;
                }
                item.currentGameobject = item.transform.GetChild(0).gameObject;
            }

            foreach (var item in dragZones)
            {
                if (item.transform.childCount == 0)
                {
                    item.currentGameobject = null;
                    continue;
                }
                item.currentGameobject = item.transform.GetChild(0).gameObject;
            }
        }
    }
}
