/*
 * Runs the heating step. Once FixObject reports the vessel in place, the burner's onFire event
 * starts the shared Timer with timeTimer and locks the gas button. When the Timer's endTime fires,
 * the step is reported complete once and the object sets are swapped two seconds later. After
 * timeToNextStep the gas is shut off through the burner's own SwitchGaz.
 */
using System.Collections;
using UnityEngine;
using Template;

namespace CombinationReaction
{
    public class EventStepFiring : MonoBehaviour
    {
        [SerializeField]
        private string messsageKey = "TimerSpeedText";
        [SerializeField]
        private float timeTimer;
        [SerializeField]
        private FixObject fixObject;
        [SerializeField]
        private GameObject button;
        [SerializeField]
        private float timeToNextStep;
        [SerializeField]
        private GameObject[] activeObjects;
        [SerializeField]
        private GameObject[] InActiveObjects;

        StepDataArray stepDataArray;
        BunsenBurner bunsenBurner;
        bool isOnTop = false;
        bool isDone;

        private void Awake()
        {
            stepDataArray = GetComponent<StepDataArray>();
            bunsenBurner = GetComponent<BunsenBurner>();
        }

        void Start()
        {
            Template.Timer.instance.endTime.AddListener(StartNextStep);
            bunsenBurner.onFire.AddListener(StartTimer);
            fixObject.objectFixedEvent.AddListener(ChangeOnTop);
        }

        void ChangeOnTop()
        {
            isOnTop = true;
        }
        void StartTimer()
        {
            // Lighting the burner before the object is fixed starts nothing.
            if (isOnTop)
            {
                GetComponent<AudioSource>().Stop();
                GetComponent<AudioSource>().Play();
                button.SetActive(false);
                Timer.instance.quickTime = 1;
                // Resets the shared Timer fields before starting it, so values left by an earlier
                // countdown do not carry over.
                Timer.instance.timeRemaining = 0;
                Timer.instance.time = timeTimer;
                Timer.instance.isDone = false;

                UIReferncePanels.instance.timerPanel.SetActive(true);
                Timer.instance.timerIsRunning = true;

                bunsenBurner.gazButton.GetComponent<BoxCollider>().enabled = false;

                MessageRobot.instance.ShowTextMessageWith(messsageKey, false, 0f);
            }
        }
        void StartNextStep()
        {
            // endTime fires for every countdown, so this guard lets the completion happen only
            // once.
            if (isDone)
                return;

            isDone = true;
            StartCoroutine(NextStep());
            StartCoroutine(RemoveSoloution());
        }
        IEnumerator NextStep()
        {
            StepData step = stepDataArray.getStepData();

            StepsOrderManager.instance.SetStepCompleted(step.eventStepType, step.stepIndex);
            stepDataArray.getStepData().isEnd = true;
            // Cleared so that a later onFire cannot restart the timer.
            isOnTop = false;

            yield return new WaitForSeconds(2);



            foreach (GameObject ob in InActiveObjects)
                ob.SetActive(false);
            foreach (GameObject ob in activeObjects)
            {
                ob.SetActive(true);
            }

        }

        IEnumerator RemoveSoloution()
        {
            yield return new WaitForSeconds(timeToNextStep);
            // Forcing isClicked to false makes SwitchGaz take its shut-off branch: offFire is
            // raised, the flame is hidden and the key moves back.
            bunsenBurner.gazButton.isClicked = false;
            bunsenBurner.SwitchGaz();
            bunsenBurner.isFiring = false;
            // Restores the mute state from the settings.
            bunsenBurner.StopSound();

        }
    }
}
