/*
 * Runs an incline experiment. Clicking the stand cycles through RuleHeight presets, and fixing the
 * car on the track sends it to endPosCar for that preset's time while an on-screen timer counts
 * up. StartMove is wired to the car's first fix event. ReturnCar then frees the car and checks
 * whether every preset has been run. isCarMove and timer.isReady block height changes during a run
 * and afterwards until timer.isReady is cleared again, and each preset can be run only once.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Template;
using TMPro;
using UnityEngine;
using UnityEngine.Events;

namespace ForceMassAndAcceleration64
{
    /// <summary>
    /// One height preset: values applied to the stand, track and x markers, the move duration in
    /// seconds, the texts revealed after the run, and a flag set once the preset has been run.
    /// </summary>
    [System.Serializable]
    public class RuleHeight
    {
        public float height;
        public float yAxixforX;
        public float standHeight;
        public float trackRotateZ;
        public float timeMove;
        public GameObject[] timeText;
        public bool done;
    }

    public class StandHeight : MonoBehaviour
    {
        //variable
        public int currentIndex;
        public FixObjectV1 car;
        public Transform track;
        public Transform endPosCar;
        public SkinnedMeshRenderer stand;
        public TextMeshProUGUI heightText;
        public TextMeshProUGUI timerText;
        public TimerClick timer;
        public Transform x1, x2;
        public float delay;
        public float timeBack;
        public string messageTryOnther, messageClickTime;
        public UnityEvent onStartChangeHeight, onFirstMoveCar;
        public UnityEvent allDone;
        public RuleHeight[] rules;
        public bool isCarMove;
        float currentTimer;
        float newTimer;
        bool startChangeHeight;
        bool firstMoveCar;

        public bool isTimeRun = false;

        //action
        private void Start()
        {
            car.fixObjectData[0].fixEvent.AddListener(StartMove);
        }
        /// <summary>
        /// During a run, adds frame time to currentTimer and shows it to three decimals. When it
        /// reaches newTimer it stops and shows newTimer itself; for example, a timeMove of 2 ends
        /// with "2" shown after about 2.000.
        /// </summary>
        private void Update()
        {
            if (isCarMove && isTimeRun)
            {
                if (currentTimer < newTimer)
                {
                    currentTimer += Time.deltaTime;
                    timerText.text = currentTimer.ToString("0.000");

                }
                else
                {
                    isTimeRun = false;
                    timerText.text = newTimer.ToString();
                }
            }
        }
        /// <summary>
        /// Clicks are ignored while timer.isReady is set or while the car is moving.
        /// </summary>
        private void OnMouseDown()
        {
            if (timer.isReady)
                return;

            if (!isCarMove)
            {
                if (!startChangeHeight)
                {
                    startChangeHeight = true;
                    onStartChangeHeight.Invoke();
                }
                // The index wraps around: with three rules, index 2 steps to 0. The very first
                // click also raises onStartChangeHeight, and only once.
                currentIndex = (currentIndex + 1) % rules.Length;
                stand.SetBlendShapeWeight(0, rules[currentIndex].standHeight);
                track.eulerAngles = new Vector3(0, 0, rules[currentIndex].trackRotateZ);
                heightText.text = rules[currentIndex].height.ToString();
                x1.position = new Vector3(x1.position.x, rules[currentIndex].yAxixforX, x1.position.z);
                x2.position = new Vector3(x2.position.x, rules[currentIndex].yAxixforX, x2.position.z);
            }
        }

        /// <summary>
        /// A preset that is already done does not move the car; the player gets a try-another
        /// message and the car is released straight away.
        /// </summary>
        public void StartMove()
        {
            if (!rules[currentIndex].done)
            {
                if (EventsManager.instance)
                    EventsManager.instance.DisableSwitchStepsOrder1();
                rules[currentIndex].done = true;
                // The car takes endPosCar's rotation at once, and only its position is tweened,
                // linearly, after delay seconds.
                car.transform.eulerAngles = endPosCar.eulerAngles;
                car.transform.DOMove(endPosCar.position, rules[currentIndex].timeMove).SetDelay(delay).SetEase(Ease.Linear).OnPlay(() =>
                {
                    // OnPlay fires after the delay, so the timer and sound start when the car
                    // starts moving.
                    newTimer = rules[currentIndex].timeMove;
                    car.GetComponent<AudioSource>().Play();
                    isCarMove = true;
                    isTimeRun = true;
                }).OnComplete(() =>
                {
                    StartCoroutine(ReturnCar(true));
                });
            }
            else
            {
                MessageRobot.instance.ShowTextMessageWithSizeEXPType(messageTryOnther, false, 3f, MessageSize.Samll, ExpiremntType.Instruction);
                StartCoroutine(ReturnCar(false));
            }
        }

        /// <summary>
        /// Shared by both outcomes. After a run it waits timeBack, marks the timer ready, reveals
        /// the preset's time texts and fires onFirstMoveCar once. After a refused run it only
        /// unblocks dragging.
        /// </summary>
        IEnumerator ReturnCar(bool isMoving)
        {
            car.GetComponent<AudioSource>().Stop();
            if (isMoving)
            {
                yield return new WaitForSeconds(timeBack);
                isCarMove = false;
                timer.isReady = true;
                foreach (GameObject text in rules[currentIndex].timeText)
                {
                    text.SetActive(true);
                }
                if (!firstMoveCar)
                {
                    firstMoveCar = true;
                    onFirstMoveCar.Invoke();
                }

            }
            else
            {
                car.GetComponent<DragGameObject>().blockDrag = false;
            }

            yield return new WaitForSeconds(0);

            // In both cases the car is unfixed, made repositionable and reset to zero rotation,
            // and step switching is allowed again.
            car.fixObjectData[0].isFixed = false;
            car.GetComponent<RepostionObject>().activeRepostion = true;
            car.GetComponent<RepostionObject>().enabled = true;
            car.transform.eulerAngles = Vector3.zero;
            if (EventsManager.instance)
                EventsManager.instance.EnableSwitchStepsOrder1();

            // Stops at the first preset not yet run and shows the click-time hint only after a
            // refused run. allDone is invoked once every preset is done, and again on each later
            // return, because further fixes are refused.
            foreach (RuleHeight rule in rules)
            {
                if (!rule.done)
                {
                    if (!isMoving)
                    {
                        MessageRobot.instance.ShowTextMessageWithSizeEXPType(messageClickTime, false, 3f, MessageSize.Samll, ExpiremntType.Instruction);
                    }
                    yield break;
                }

            }
            allDone.Invoke();
        }

        /// <summary>
        /// currentTimer is only zeroed here. If this does not run between runs, Update continues
        /// from the previous count, and a shorter preset stops at once.
        /// </summary>
        public void ResetTimer()
        {
            car.GetComponent<DragGameObject>().blockDrag = false;
            timerText.text = "0";
            currentTimer = 0;
            newTimer = 0;
        }
    }
}
