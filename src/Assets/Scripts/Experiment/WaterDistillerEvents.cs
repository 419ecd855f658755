/*
 * Runs a timed distillation from the shared Timer, with elapsed time measured each frame as
 * Timer.time minus timeRemaining. StartExp shows the timer panel and starts the timer. As elapsed
 * time passes each threshold, Update turns on the bubbles and then the steam, and drives the glass
 * bump, the bubble lifetime and the new solution's growth from the elapsed fraction. It then
 * starts filling the beaker and emptying the flask. The first time Timer.quickTime differs from
 * its value at Start, ChangeSpeed scales the fill speeds, particle speeds and animator speed by
 * newSpeedPersent. The Timer's endTime event calls EndExp, which hides the effects, completes the
 * instruction and shows manualMessage.
 */
using UnityEngine;
using Template;
using Liquid;
using UnityEngine.Events;

namespace ExtractingSaltsFromTheSolutionByDistillation316 {
    public class WaterDistillerEvents : MonoBehaviour {

        /// <summary>
        /// These thresholds are seconds of elapsed timer time. timeStartWater is only tested once
        /// elapsed time has also passed timeStartExp.
        /// </summary>
        public float timeStartExp, timeStartBubble, timeStartWater;

        public GameObject timerPanel;
        [Space]
        public float beakerValue;
        public FillingSolotion fillingSolotionBeaker;

        public FillEmptyLiquid fillEmptyLiquidFlask;

       
        public MeshRenderer glass;
        [Space]
        public string startAnimationTrigger;
        public string stopAnimationTrigger;
        public Animator animator;
        [Space]
        public Transform newSolution;
        public Vector3 newSolutionScale;

        [Space]
        public ParticleSystem endWater;
        public ParticleSystem steam;
        public ParticleSystem bubble;
        [Space]

        public float initSpeed;
        [Space]
        public float initSpeedLiquid;
        [Space]
        public float newSpeedPersent;


        /// <summary>
        /// Holds the value of Timer.quickTime read in Start; a different value later means the
        /// speed has been changed.
        /// </summary>
        private float currentSpeed;

        /// <summary>
        /// Lets ChangeSpeed run at most once, and stops StartWater from overwriting the speeds that
        /// ChangeSpeed has already raised.
        /// </summary>
        private bool isChangeSpeed;
        private bool isStartWater;
        private bool isStartBubble;
        private bool isStartSteam;
        private bool isDone;

        /// <summary>
        /// Setting properties on these module structs applies to the particle systems they were
        /// read from.
        /// </summary>
        private ParticleSystem.MainModule mainBubble;

        private ParticleSystem.MainModule mainEndWater;


        public string manualMessage;


        void Start () {
            mainBubble = bubble.main;
            mainEndWater = endWater.main;
            currentSpeed = Timer.instance.quickTime;
            // With this subscription, EndExp runs when the Timer raises endTime.
            Timer.instance.endTime.AddListener (EndExp);
        }

        void Update () {
            if (Timer.instance.timerIsRunning) {

                if (timeStartBubble < Timer.instance.time - Timer.instance.timeRemaining && !isStartBubble) { 
                    isStartBubble = true;
                    bubble.gameObject.SetActive (true);
                }

                if (timeStartExp < Timer.instance.time - Timer.instance.timeRemaining) {
                    // This is the fraction of the whole run that has elapsed. For example, time 60
                    // with 45 remaining gives 0.25, so the bump scale is 0.25, the bubble lifetime
                    // multiplier is 0.75 and the new solution is at a quarter of newSolutionScale.
                    float mapped = (Timer.instance.time - Timer.instance.timeRemaining) / Timer.instance.time;

                    glass.material.SetFloat ("_BumpScale", Mathf.Clamp (mapped, 0f, 1f));

                    mainBubble.startLifetimeMultiplier = 1f - mapped;

                    newSolution.localScale = Vector3.Lerp (Vector3.zero, newSolutionScale, mapped);

                    if (!isStartSteam) {
                        isStartSteam = true;
                        steam.gameObject.SetActive (true);
                    }

                    if (timeStartWater< Timer.instance.time - Timer.instance.timeRemaining && !isStartWater) {
                        StartWater ();
                    }
                }

                // quickTime is compared every frame, and the flag keeps the multiplications in
                // ChangeSpeed from compounding.
                if (!isChangeSpeed && currentSpeed != Timer.instance.quickTime) {
                    isChangeSpeed = true;
                    ChangeSpeed ();
                }

            }
        }

        public void StartExp () {

            // Switching the step order is disabled only while a run is going; EndExp enables it
            // again.
            if (EventsManager.instance)
                EventsManager.instance.DisableSwitchStepsOrder ();

            timerPanel.SetActive (true);
            Timer.instance.StartTimer ();
        }

        void StartWater () {
            isStartWater = true;
            // If the speed has already been changed, the raised values set by ChangeSpeed are
            // kept.
            if (!isChangeSpeed) {
                fillingSolotionBeaker.fillingSpeed = initSpeed;
                fillEmptyLiquidFlask.speed = initSpeedLiquid;
            }
            fillingSolotionBeaker.Increase (beakerValue);
            fillEmptyLiquidFlask.StartEmpty (0f);
            animator.SetTrigger (startAnimationTrigger);
        }

        public void EndExp () {
            isDone = true;
            if (EventsManager.instance)
                EventsManager.instance.EnableSwitchStepsOrder ();

            timerPanel.SetActive (false);
            steam.gameObject.SetActive (false);
            bubble.gameObject.SetActive(false);

            // Divides both particle simulation speeds by the same factor that ChangeSpeed
            // multiplies them by.
            mainEndWater.simulationSpeed /= newSpeedPersent;
            mainBubble.simulationSpeed /= newSpeedPersent;
            animator.SetTrigger (stopAnimationTrigger);
            ListInstructionsManager.instance.SetComplete ();
            MessageRobot.instance.ShowTextMessageWith (manualMessage, false, 3);

        }

        void ChangeSpeed () {
            currentSpeed = Timer.instance.quickTime;
            // The fill speeds come from the initial values, not the current ones. For example,
            // initSpeed 2 with newSpeedPersent 3 gives fillingSpeed 6.
            fillingSolotionBeaker.fillingSpeed = initSpeed * newSpeedPersent;
            fillEmptyLiquidFlask.speed = initSpeedLiquid * newSpeedPersent;
            mainEndWater.simulationSpeed *= newSpeedPersent;
            mainBubble.simulationSpeed *= newSpeedPersent;
            animator.speed *= newSpeedPersent;

        }

        /// <summary>
        /// Does nothing until EndExp has set isDone; after that it destroys both 3D button
        /// components on the given object.
        /// </summary>
        public void RemoveButton (GameObject button) {
            if (!isDone) {
                return;
            }
            Destroy (button.GetComponent<Button3D> ());
            Destroy (button.GetComponent<Button3DV1> ());
        }
    }
}
