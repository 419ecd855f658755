/*
 * Lets the learner start the shared Timer with a chosen time and shows the remaining time as mm:ss
 * every frame. Enabling the panel resets the timer and shows the start button. Pressing start
 * converts nM minutes and nS seconds into timeRemaining and then, unless the instruction list is
 * completed, starts the timer and hides the button. The back button completes the current step.
 */
using System.Collections;
using System.Collections.Generic;
using Template;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Heateing_Curve
{
    public class TimerPanel : MonoBehaviour
    {
        public static TimerPanel instance;

        [SerializeField]
        private Button backbutton;

        [SerializeField]
        private Button startButton;

        [SerializeField]
        private TextMeshProUGUI timeText;
        public string nM;
        private string nS;

        private void OnEnable()
        {
            Template.Timer.instance.RestTime();
            startButton.gameObject.SetActive(true);
        }

        private void Awake()
        {
            instance = this;
            backbutton.onClick.AddListener(Backbutton);
            startButton.onClick.AddListener(StartTimerButtonClick);
        }

        private void Update()
        {
            DisplayTime(Template.Timer.instance.timeRemaining);
        }

        private void DisplayTime(float timeToDisplay)
        {
            // For example, 125.7 s is shown as 02:05.
            float minutes = Mathf.FloorToInt(timeToDisplay / 60);
            float seconds = Mathf.FloorToInt(timeToDisplay % 60);
            timeText.text = string.Format("{0:00}:{1:00}", minutes, seconds);
        }

        public void Backbutton()
        {
            StepsOrderManager.instance.SetStepCompleted();
        }
        private void StartTimerButtonClick()
        {
            GetTime();
            if (!ListInstructionsManager.instance.Completed)
            {
                Template.Timer.instance.StartTimer();
                startButton.gameObject.SetActive(false);
            }
        }

        public void GetTime()
        {
            // Empty or null fields count as zero; int.Parse throws on any other non-numeric text.
            // For example, nM "2" with nS "30" gives 150 seconds.
            if (nM == string.Empty || nM == null)
            {
                nM = "0";
            }

            if (nS == string.Empty || nS == null)
            {
                nS = "0";
            }


            int m = int.Parse(nM) * 60;

            int s = int.Parse(nS);

            float sumT = m + s;

            print("time" + sumT);
            Template.Timer.instance.timeRemaining = sumT;
        }

        IEnumerator Close()
        {
            yield return new WaitForSeconds(2f);
            UIReferences.instance.instructionPanel.SetActive(true);
            UIReferences.instance.mainPanel.SetActive(true);
            gameObject.SetActive(false);
        }
    }
}
