/*
 * Runs timed measuring steps. Each Rules entry ties an instruction step index to hint text, four
 * input fields and a startTimer event. On each nextStep, EnableButton finds the matching
 * unfinished rule, shows the language's timer button and blocks dragging. StartTimer runs the
 * chosen SliderTime and freezes step switching, and EndTimer marks the rule done and lifts both
 * locks. The ruler's fill events show the hint and lock the fields while it moves. OnSelectLang
 * must run before any nextStep reaches EnableButton, because sliderTime and sliderTimeButton are
 * set only there.
 */
using UnityEngine;
using Template;
using UnityEngine.Events;
using UnityEngine.UI;
using TMPro;

namespace ChickpeaReproduction529
{
    [System.Serializable]
    public class Rules
    {
        public int stepIndex;
        public string hight;
        public TMP_InputField hightAr;
        public TMP_InputField hightArNote;
        public TMP_InputField hightEn;
        public TMP_InputField hightEnNote;
        public UnityEvent startTimer;
        public bool isDone;
    }
    public class RuleEvents : MonoBehaviour
    {
        // feedback
        public string messageKeyRuler;
        public RotateToEmpty rulerRotate;
        // buttons
        public Button sliderTimeButtonAr;
        public Button sliderTimeButtonEn;

        // sliders
        public SliderTime sliderTimeAr;
        public SliderTime sliderTimeEn;
        SliderTime sliderTime;
        // main objects
        public GameObject tip;
        public TextMeshProUGUI hightText;
        // rules
        public Rules[] rules;
        DragGameObject dragGameObject;
        Button sliderTimeButton;
        int currentRule;
        bool timeRun;
        private void OnDestroy()
        {
            EventsManager.nextStep -= EnableButton;
            EventsManager.resumExp -= TimerRunning;
            EventsManager.psuseExp -= PauseTimerRunning;
        }
        private void Start()
        {
            dragGameObject = GetComponent<DragGameObject>();
            EventsManager.nextStep += EnableButton;
            rulerRotate.otherObjects[0].startFill.AddListener(ShowTip);
            rulerRotate.otherObjects[0].endFill.AddListener(disableTip);
        }

        public void OnSelectLang()
        {
            // Language index 0 picks the Arabic slider and button, and any other index picks the
            // English pair.
            if (SettingsManager.instance.LanguageIndex == 0)
            {
                sliderTime = sliderTimeAr;
                sliderTimeButton = sliderTimeButtonAr;
            }
            else
            {
                sliderTime = sliderTimeEn;
                sliderTimeButton = sliderTimeButtonEn;
            }
            sliderTimeButton.onClick.AddListener(StartTimer);
            sliderTime.endTime.AddListener(EndTimer);
            sliderTimeEn.endTime.AddListener(EndTimer);

            // The resume and pause handlers are added here, not in Start, so they take effect only
            // after a language has been chosen.
            EventsManager.resumExp += TimerRunning;
            EventsManager.psuseExp += PauseTimerRunning;
        }
        void EnableButton()
        {
            // CheckStep sets currentRule as a side effect, and the && means rules[currentRule] is
            // read only after that update.
            bool isInStep = CheckStep() && !rules[currentRule].isDone;
            // This object cannot be dragged while a timer step is waiting to be started.
            dragGameObject.blockDrag = isInStep;
            sliderTimeButton.gameObject.SetActive(isInStep);
        }
        void TimerRunning()
        {
            // Resuming restarts the timer only if one was started and has not ended, because
            // timeRun is true only between StartTimer and EndTimer.
            sliderTime.timerIsRunning = timeRun;
        }
        void PauseTimerRunning()
        {
            sliderTime.timerIsRunning = false;
        }
        /// <summary>
        /// Uses the currentRule from the last CheckStep and locks the four fields of the current
        /// rule while the hint is shown.
        /// </summary>
        void ShowTip()
        {
            rules[currentRule].hightAr.readOnly = true;
            rules[currentRule].hightEn.readOnly = true;
            rules[currentRule].hightArNote.readOnly = true;
            rules[currentRule].hightEnNote.readOnly = true;
            tip.SetActive(true);
            hightText.text = rules[currentRule].hight;
        }
        void disableTip()
        {
            rules[currentRule].hightAr.readOnly = false;
            rules[currentRule].hightEn.readOnly = false;
            rules[currentRule].hightArNote.readOnly = false;
            rules[currentRule].hightEnNote.readOnly = false;
            tip.SetActive(false);
        }
        void StartTimer()
        {
            sliderTimeButton.gameObject.SetActive(false);
            if (EventsManager.instance)
            {
                EventsManager.instance.DisableSwitchStepsOrder();
            }
            // The slider and its remaining time are set to zero before starting, so a repeated run
            // starts from the beginning.
            sliderTime.slider.value = 0;
            sliderTime.timeRemaining = 0;
            sliderTime.gameObject.SetActive(true);
            sliderTime.StartTimer();
            timeRun = true;
            // The ruler is locked while the timer runs, and EndTimer unlocks it again.
            rulerRotate.GetComponent<DragGameObject>().blockDrag = true;
           rules[currentRule].startTimer.Invoke();
        }

        void EndTimer()
        {
            dragGameObject.blockDrag = false;
            // Marking the rule done keeps EnableButton from showing the button again on later
            // visits to this step.
            rules[currentRule].isDone = true;
            if (EventsManager.instance)
            {
                EventsManager.instance.EnableSwitchStepsOrder();
            }
            timeRun = false;
            rulerRotate.GetComponent<DragGameObject>().blockDrag = false;
            MessageRobot.instance.ShowTextMessageWithSizeEXPType(messageKeyRuler, false, 3f, MessageSize.Samll, ExpiremntType.Instruction);
            sliderTime.gameObject.SetActive(false);

        }
        /// <summary>
        /// Returns the first rule whose stepIndex matches, so with duplicate indices the earlier
        /// rule wins. With no match, currentRule keeps its old value.
        /// </summary>
        bool CheckStep()
        {
            for (int i = 0; i < rules.Length; i++)
            {
                if (ListInstructionsManager.instance.currentIndex == rules[i].stepIndex)
                {
                    currentRule = i;
                    return true;
                }
            }
            return false;
        }
    }
}
