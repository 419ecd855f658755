/*
 * Starts the shared Timer from any of its buttons, shows effects while the timer runs, then
 * unlocks the input fields and hides the effects. The effects and the unlocking follow the Timer's
 * own start and end events, so any start of that timer triggers them.
 */
using TMPro;
using Template;
using UnityEngine;
using UnityEngine.UI;

namespace Replacment
{
    public class TimerEffects : MonoBehaviour
    {
        public Button[] timerbutton;
        public GameObject[] effects;
        public TMP_InputField[] _InputField;
        public TMP_InputField[] _InputFieldEN;
        bool timerIsPlayed = false;

        public bool TimerIsPlayed { get => timerIsPlayed; set => timerIsPlayed = value; }

        private void Start()
        {
            foreach (Button button in timerbutton)
            {
                button.onClick.AddListener(ActiveTimer);
            }
            Timer.instance.startTimer.AddListener(EffectsThroughTime);
            Timer.instance.endTime.AddListener(OnTimerEnd);
        }
        public void ActiveTimer()
        {
            // Only the first click starts the timer; setting TimerIsPlayed back to false through
            // the property allows another start.
            if (TimerIsPlayed == false)
            {
                UIReferncePanels.instance.timerPanel.SetActive(true);
                Timer.instance.StartTimer();
                TimerIsPlayed = true;
            }
        }
        public void EffectsThroughTime()
        {
            foreach (var effect in effects)
            {
                effect.SetActive(true);
                // Effects that have a FillingSolotion are asked to rise to 100 as they appear.
                if (effect.GetComponent<FillingSolotion>())
                {
                    effect.GetComponent<FillingSolotion>().Increase(100f);
                }
            }
        }
        public void OnTimerEnd()
        {
            foreach (var item in _InputField)
            {
                item.interactable = true;

            }
            foreach (var item in _InputFieldEN)
            {
                item.interactable = true;

            }

            foreach (var item in effects)
            {

                item.SetActive(false);

            }


        }
    }
}
