/*
 * Drives the timed part of the heat conduction experiment. Once the timer runs, each rule releases
 * its thumbtack and fills its table cells when the timer value reaches that rule's threshold.
 * Rules are handled strictly in array order, at most one per call, from Update and from the
 * timer's start event. When the timer ends, the instruction step is marked complete.
 */
using Template;
using TMPro;
using UnityEngine;

namespace Thermal_conductivity
{
    [System.Serializable]
    public class Rules
    {
        public GameObject thumbs;
        public TextMeshProUGUI tableText, tableTextEN;
        /// <summary>
        /// value is the number of minutes written into the table, and secoends is the timer
        /// threshold that releases this rule's thumbtack.
        /// </summary>
        public float value, secoends;
    }
    public class TimerEvent : MonoBehaviour
    {
        public Rules[] rules;
        public Timer timer;
        public bool activeOneTime;
        public int index;
        public GameObject experimentParent;

        private void Start()
        {
            timer.startTimer.AddListener(ThumbsEffect);
            timer.endTime.AddListener(OnEndTimer);
        }
        private void Update()
        {
            if (!timer.timerIsRunning)
            {
                return;
            }
            // Runs every frame while the timer runs, so rules fire in successive frames even if
            // several thresholds are passed at once.
            ThumbsEffect();

        }
        public void EnabledTimer()
        {
            // activeOneTime makes repeated calls start the timer only once.
            if (!activeOneTime)
            {
                UIReferncePanels.instance.timerPanel.SetActive(true);
                timer.StartTimer();
                activeOneTime = true;
            }
        }
        public void ThumbsEffect()
        {
            if (index >= rules.Length)
                return;

            // Compares timeRemaining with the rule's threshold; with thresholds 30 and 60, rule 0
            // fires once the value reaches 30 and rule 1 once it reaches 60.
            if (timer.timeRemaining >= rules[index].secoends)
            {
                // Reparents the tack to the experiment root, then moves it, rotates it after 0.5s,
                // and plays its sound.
                rules[index].thumbs.transform.parent = experimentParent.transform;
                rules[index].thumbs.GetComponent<MoveToPoint>().MoveTo(0);
                rules[index].thumbs.GetComponent<RotateObject>().StartAfter(0.5f);
                rules[index].thumbs.GetComponent<AudioSource>().Play();
                // Writes the same minutes text, for example "2 min", into both language versions
                // of the table.
                rules[index].tableText.text = rules[index].value.ToString() + " min";
                rules[index].tableTextEN.text = rules[index].value.ToString() + " min";
                index++;
            }
        }
        public void OnEndTimer()
        {
            MessageRobot.instance.ShowTextMessageWithShareDB("NotifyCanGoNext", false, 4);
            ListInstructionsManager.instance.SetComplete();
        }
    }
}
