/*
 * Drives a countdown panel tied to the shared Timer. Enabling the panel resets the timer, turns
 * the typed minutes and seconds into a total and starts it running. Update then shows the
 * remaining time as mm:ss every frame. When the time reaches zero, the timer is stopped once and
 * the panel closes itself two seconds later. SetNumber builds the minute and second strings digit
 * by digit for GetTime to parse.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Template;

namespace SeparationOfCopper
{
    public class TimerPanel : MonoBehaviour
    {
        public static TimerPanel instance;
        
        [SerializeField]private Button backbutton; 
        [SerializeField]private Button selectM;
        [SerializeField]private Button selectS; 
        [SerializeField]private Button deleteButton;
        [SerializeField]private Button startButton;
        [SerializeField]private Button ResetButton;
        [SerializeField]private Text timeText;
         [SerializeField]private TextMeshProUGUI timeTextTMP;
        [SerializeField]private Text timeS;
        [SerializeField]private Text dotText;
        [SerializeField]private Text timeM;
        [SerializeField]private bool endTime;
        private int typeTime = 0; // by default the focus on the secod text 
        
        public int nm1;
        public int nm2;
        public int ns1;
        public int ns2;
        string nM;
        string nS;

        private void OnEnable()
        {
            Timer.instance.RestTime();
            endTime = false;
            typeTime = 0;
            // The typed values are read only here, so digits entered while the panel is open take
            // effect the next time it is enabled.
            StartTimerButtonClick();
        }

        private void OnDisable()
        {
        }

        

        private void Awake()
        {
            instance = this;
        }

        private void Update()
        {
            DisplayTime(Timer.instance.timeRemaining);
        }

        private void DisplayTime(float timeToDisplay)
        {
            // For example, 125.7 seconds gives 2 minutes and 5 seconds, shown as 02:05.
            float minutes = Mathf.FloorToInt(timeToDisplay / 60);
            float seconds = Mathf.FloorToInt(timeToDisplay % 60);
            timeTextTMP.text = string.Format("{0:00}:{1:00}", minutes, seconds);

            // endTime makes the stop-and-close run only once per enable; OnEnable clears it again.
            if(timeToDisplay <= 0 && !endTime)
            {
                endTime = true;
                ResetButtonClick();
                StartCoroutine(Close());
            }

        }

        private void Backbutton()
        {
            UIReferences.instance.mainPanel.SetActive(true);
            UIReferences.instance.instructionPanel.SetActive(true);
            UIReferences.instance.timerInfoPanel.SetActive(false);
        }

        private void SelectM()
        {
            typeTime = 1;
        }

        private void SelectS()
        {
            typeTime = 0;
        }

        public void SetNumber(int n)
        {
            // typeTime 0 appends to the minute string and moves to seconds after two digits: 1
            // then 5 gives 15 minutes.
            if (typeTime == 0)
            {
                nM += n.ToString();
                if (nM.Length == 2)
                {
                    typeTime = 1;
                }

                timeM.text = string.Format("{00}", nM);
            }
            else if (typeTime == 1)
            {
                nS += n.ToString();
                // A third seconds digit empties the string instead of being kept, so 4, 5, 6
                // leaves the seconds blank.
                if (nS.Length > 2)
                {
                    nS = string.Empty;
                    return;
                }

                timeS.text = nS.ToString();
            }
        }

        void StartTimerButtonClick()
        {
            GetTime();
            ActiveText(true);
            endTime = false;
            Timer.instance.timerIsRunning = true;
        }

        void DeleButtonClick()
        {
            // Clearing the seconds sets typeTime to 0, so the next check clears the minutes too
            // and both fields end up empty.
            if (typeTime == 1)
            {
                nS = string.Empty;
                typeTime = 0;
                timeS.text = nS.ToString();
            }

            if (typeTime == 0)
            {
                nM = string.Empty;
                timeM.text = nM;
            }
        }

        void ResetButtonClick()
        {
            endTime = true;
            Timer.instance.StopTimer();
            timeTextTMP.text = string.Format("{00}{00}", "00");
            // Stopping all coroutines also cancels a pending Close, which is why DisplayTime calls
            // this before starting Close.
            StopAllCoroutines();
        }

        void GetTime()
        {
            // Empty or unset strings count as "0" so int.Parse always gets a digit.
            if (nM == string.Empty || nM == null)
            {
                nM = "0";
            }

            if (nS == string.Empty || nS == null)
            {
                nS = "0";
            }

            // For example, nM "15" and nS "30" give 15 × 60 + 30 = 930 seconds.
            float timer = (int.Parse(nM) * 60) + (int.Parse(nS));
            Debug.Log("time" + timer.ToString());
            Timer.instance.timeRemaining = timer;
        }

        IEnumerator Close()
        {
            // Keeps the panel open two seconds after reaching zero before deactivating it.
            yield return new WaitForSeconds(2);
            gameObject.SetActive(false);
            QuickTimeButtonClick();
        }

        void QuickTimeButtonClick()
        {
        }

        void ActiveText(bool active)
        {
        }
    }
}
