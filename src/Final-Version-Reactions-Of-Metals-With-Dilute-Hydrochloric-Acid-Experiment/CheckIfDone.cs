/*
 * Grades a column drag-and-drop question with a limited number of tries. CheckAllZone runs on
 * every zone's pointer-up and records each zone's first child as its current object. ButtonClick
 * then grades the drop zones and either ends the question as solved or spends a try through
 * CheckTrys. EndQuestion runs on a full match or on the last try; it locks the cards or reveals
 * the answer, marks the instruction complete, and hides the button and the counter. OnDisable
 * turns the navigation buttons and step switching back on.
 */
using System.Collections;
using System.Collections.Generic;
using Template;
using UnityEngine;
using UnityEngine.UI;

using TMPro;
using UnityEngine.Events;
using Quiz;

namespace ReactionOfMetalsWithDiluteHydrochloricAcid

{
    public class CheckIfDone : MonoBehaviour
    {
        public Button button;

        [SerializeField]
        private DropColoumnZone[] dropZones;

        [SerializeField]
        private DropColoumnZone[] dragZones;

        [SerializeField]
        private ColumnCardsManager columnCards;

        [SerializeField]
        private float feedbackRemoveTime = 2f;

        [SerializeField]
        private GameObject panel;

        [Space]
        [SerializeField]
        private GameObject correctAnswerText;

        [Space]
        [SerializeField]
        private GameObject theCorrectAnswerText;

        [SerializeField]
        private TextMeshProUGUI leftTrysText;

        [SerializeField]
        private int maxTrys = 2;

        [SerializeField]
        private GameObject[] active;

        [SerializeField]
        private GameObject[] inactive;

        [SerializeField]
        private int trys = 0;

        public UnityEvent isCorrectEvents;

        private bool done = false;

        private void Awake()
        {
            // The counter starts at the full allowance; later updates show maxTrys minus trys.
            leftTrysText.text = maxTrys.ToString();
        }

        private void Start()
        {
            button.onClick.AddListener(ButtonClick);

            foreach (DropColoumnZone zone in dropZones)
            {
                zone.OnPointerUpEvent.AddListener(CheckAllZone);
            }

            foreach (DropColoumnZone zone in dragZones)
            {
                zone.OnPointerUpEvent.AddListener(CheckAllZone);
            }
        }

        private void OnDisable()
        {
            // Restores the previous and next buttons on the third UI object element of the current
            // language, which ShowFeedBack hides.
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
            int count = 0;

            // After the question has ended, a click goes only to CheckTrys and nothing is graded.
            if (done)
            {
                CheckTrys();
                return;
            }

            // Grading needs every card placed, and the question passes only if all drop zones
            // report their correct item, so 3 of 4 correct still costs a try.
            if (columnCards.Alldragged())
            {
                foreach (DropColoumnZone zone in dropZones)
                {
                    if (zone.CheckCorrectItem())
                    {
                        count = count + 1;
                    }
                }

                if (count == dropZones.Length)
                {
                    isCorrectEvents.Invoke();
                    EndQuestion(true);
                }
                else
                {
                    CheckTrys();
                }

            }
            else
            {
                // A partly placed answer costs a try without grading; if every drop zone is empty,
                // the click does nothing.
                if (CheckIfDragAtLeastOne())
                {
                    CheckTrys();
                }
            }
        }

        /// <summary>
        /// Shows the optional feedback object for feedbackRemoveTime seconds with the navigation
        /// buttons hidden, then hides it and restores them.
        /// </summary>
        private IEnumerator ShowFeedBack(GameObject feedBack)
        {
            if (feedBack)
            {
                feedBack.SetActive(true);
            }

            UIReferncePanels.instance.languageUIElemnets[SettingsManager.instance.LanguageIndex].uIObjectElemnets[2].obj.GetComponent<NavigationInstructions>().nextbutton.gameObject.SetActive(false);
            UIReferncePanels.instance.languageUIElemnets[SettingsManager.instance.LanguageIndex].uIObjectElemnets[2].obj.GetComponent<NavigationInstructions>().prevbutton.gameObject.SetActive(false);

            yield return new WaitForSeconds(feedbackRemoveTime);

            if (feedBack)
            {
                feedBack.SetActive(false);
            }


            UIReferncePanels.instance.languageUIElemnets[SettingsManager.instance.LanguageIndex].uIObjectElemnets[2].obj.GetComponent<NavigationInstructions>().nextbutton.gameObject.SetActive(true);
            UIReferncePanels.instance.languageUIElemnets[SettingsManager.instance.LanguageIndex].uIObjectElemnets[2].obj.GetComponent<NavigationInstructions>().prevbutton.gameObject.SetActive(true);
        }

        /// <summary>
        /// Only drop zones count, so cards still sitting in drag zones are ignored.
        /// </summary>
        public bool CheckIfDragAtLeastOne()
        {
            foreach (var dropZone in dropZones)
            {
                if (dropZone.transform.childCount > 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Trace with maxTrys 2: the first miss gives 2-0-1=1, so trys becomes 1 and the counter
        /// shows 1. The second miss gives 2-1-1=0, so EndQuestion(false) runs and sets trys to 1,
        /// and the increment below then brings it to 2.
        /// </summary>
        private void CheckTrys()
        {
            if (maxTrys - trys - 1 == 0)
            {
                EndQuestion(false);
            }

            if (trys < maxTrys)
            {
                trys = trys + 1;
                leftTrysText.text = (maxTrys - trys).ToString();
            }
        }

        /// <summary>
        /// endByUser is true for a correct answer and false when the tries run out; either way the
        /// question is flagged done and trys is set one below the limit.
        /// </summary>
        private void EndQuestion(bool endByUser)
        {
            done = true;
            trys = maxTrys - 1;
            if (endByUser)
            {
                // Removing each placed card's DraggableCard component keeps the solved layout from
                // being dragged again; this relies on CheckAllZone having filled
                // currentGameobject.
                foreach (var drop in dropZones)
                {
                    Destroy(drop.currentGameobject.GetComponent<Quiz.DraggableCard>());
                }
                correctAnswerText.SetActive(true);
            }
            else
            {
                theCorrectAnswerText.SetActive(true);

                foreach (var obj in active)
                {
                    obj.SetActive(true);
                }

                foreach (var obj in inactive)
                {
                    obj.SetActive(false);
                }

            }
            ListInstructionsManager.instance.SetComplete();
            button.gameObject.SetActive(false);
            leftTrysText.gameObject.SetActive(false);
        }

        /// <summary>
        /// Rebuilds each zone's current object from its transform: null for an empty zone,
        /// otherwise its first child, so one card per zone is tracked.
        /// </summary>
        public void CheckAllZone()
        {
            foreach (DropColoumnZone zone in dropZones)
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

            foreach (DropColoumnZone zone in dragZones)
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
    }
}
