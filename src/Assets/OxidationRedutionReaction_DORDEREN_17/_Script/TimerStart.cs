/*
 * Starts and tunes the shared Timer singleton for this scene. Play and PlaySecound load a duration
 * into Timer.instance, show the timer panel and start the timer. Update waits for the first tick,
 * and if the timer's speed has been changed from its starting value by then, it sets the speed to
 * a partly raised value. Start saves the starting speed as the base that ReduceQuickTime adds to
 * and ResetQuickTime restores, so Start must run before either. EndTimer reacts to the timer's end
 * according to the current instruction index.
 */
using Template;
using UnityEngine;
using UnityEngine.Events;
using TMPro;
namespace OxidationReductionReaction_DORDEREN_17
{
    public class TimerStart : MonoBehaviour
    {
        [SerializeField] private float time;
        [SerializeField] private float secoundTime;
        [SerializeField] private float quickTimeIncrease;

        /// <summary>
        /// Serialized, so it can be set true in the inspector to skip the one-time speed check in
        /// Update.
        /// </summary>
        [SerializeField] private bool nextDone;

        [SerializeField] private  BunsenBurner bunsenBurner;
        [SerializeField] private Button3D button3D;
        [SerializeField] private ColoringElemnet[] bubbleColoring;

        public UnityEvent nextEvent;

        private float oldQuickTime;

        public const string AlertSpeedUpTimer = "AlertSpeedUpTimer";
        private void Start()
        { 
            oldQuickTime = Timer.instance.quickTime; 
        }

        private void Update()
        {
            // While timeRemaining still equals the loaded duration the timer has not ticked, so
            // nothing below runs until it does.
            if (Timer.instance.timeRemaining == Timer.instance.time) return;
            if (!nextDone)
            {
                nextDone = true;
                // Runs at most once, because nothing here clears nextDone. With quickTimeIncrease
                // 4 and a base of 1 this gives 4 * 0.25 + 1 = 2.
                if (Timer.instance.quickTime != oldQuickTime)
                    ReduceQuickTime(0.25f);
            }
        }

        public void Play()
        {
            Timer.instance.time = time;
            Timer.instance.timeRemaining = time;
            StartTimer();
        }

        public void PlaySecound()
        {
            int index = ListInstructionsManager.instance.currentIndex;
            // Only instruction steps 10 and 11 accept the second duration; at any other step the
            // call does nothing.
            if (index == 10 || index == 11) 
            { 
                Timer.instance.time = secoundTime; 
                Timer.instance.timeRemaining = secoundTime;
                StartTimer();
                foreach (ColoringElemnet element in bubbleColoring)
                    element.Coloring();
            }
        }
        void StartTimer()
        {
            UIReferncePanels.instance.timerPanel.SetActive(true);
            Timer.instance.timerIsRunning = true;
            Timer.instance.StartTimer();
        }

        /// <summary>
        /// Always adds to the saved base rather than to the current speed, so repeated calls with
        /// the same speed give the same result.
        /// </summary>
        public void ReduceQuickTime(float speed) { Timer.instance.quickTime = (quickTimeIncrease * speed) + oldQuickTime; }
        public void ResetQuickTime() { Timer.instance.quickTime = oldQuickTime; }

        public void AlertSpeedUpTimerMessage()
        {
            MessageRobot.instance.ShowTextMessageWith(AlertSpeedUpTimer, false, 4);
        }
        public void EndTimer()
        {
            // At step 10 the button is released and the burner's gas is toggled, at step 12
            // nextEvent fires, and at other steps nothing happens.
            if (ListInstructionsManager.instance.currentIndex == 10)
            {
                button3D.isClicked = false;
                bunsenBurner.SwitchGaz();
            }
            if (ListInstructionsManager.instance.currentIndex == 12)
            {
                nextEvent.Invoke();
            }
        }
    }
}
