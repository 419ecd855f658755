/*
 * Runs a tape-cutting step. A click pulls the gel tape into a cutting pose and stretches the tape
 * pieces, and a collider named tapName entering the trigger starts a cut. Each cut waits for the
 * length of this object's current animator state, counting down per frame so the shared pause and
 * resume events can stop it and restart it from the remaining time. When the wait ends, the code
 * swaps object visibility, reveals the next activeTape entry and rewinds the animator. Once the
 * number of hits equals activeTape.Length, the step is completed and the gel tape returns to its
 * start pose.
 */
using UnityEngine;
using UnityEngine.Events;
using DG.Tweening;
using System.Collections;
using Template;

namespace EarthwormSaveItsLife_JO_334
{
    public class CutTap : MonoBehaviour
    {
        [SerializeField] private string[] animatorName;
        [SerializeField] private GameObject[] activeObjects;
        [SerializeField] private GameObject[] inAactiveObjects;
        [SerializeField] private GameObject[] activeTape;
        [SerializeField] private GameObject[] tape;
        [SerializeField] private GameObject[] tapePart2;
        [SerializeField] private GameObject gelTape;
        [SerializeField] private Transform gelTapePoint;
        [SerializeField] private Transform gelTapePoint1;
        public Transform initgelTape;
        [SerializeField] private UnityEvent onTrigger;
        public string tapName;
        public Animator scissors;

        /// <summary>
        /// Counts trigger hits; NextStep compares it with activeTape.Length to decide when the step
        /// is finished.
        /// </summary>
        private int index;
        private bool isOnTable;
        /// <summary>
        /// Index of the next activeTape entry to reveal; it advances only after a cut's wait ends,
        /// not on the hit.
        /// </summary>
        private int currentIndex;
        private AudioSource sound;

        private float invincibleTimeLeft;
        private float time;
        /// <summary>
        /// Remaining wait, saved each frame so that a coroutine restarted after a pause continues
        /// from where it was stopped.
        /// </summary>
        private float timeBeforPause;
        /// <summary>
        /// Stays true while a wait runs or is paused, so PlayCortine knows to restart it on resume.
        /// </summary>
        private bool cortineIsPlay;


        public bool IsOnTable
        {
            get
            {
                return isOnTable;
            }
            set
            {
                isOnTable = value;
            }
        }

        private void Awake()
        {
            sound = GetComponent<AudioSource>();
        }

        private void Start()
        {
            // Removed again in OnDestroy so the static events keep no reference to a destroyed
            // component.
            EventsManager.psuseExp += StopCortine;
            EventsManager.resumExp += PlayCortine;

            // Gives the wait a duration from the state current at Start; CutTape reads it again
            // when a cut begins.
            time = GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).length;
            timeBeforPause = time;
        }

        private void OnDestroy()
        {
            EventsManager.psuseExp -= StopCortine;
            EventsManager.resumExp -= PlayCortine;
        }

        private void PlayCortine()
        {
            if (cortineIsPlay)
            {
                StartCoroutine(AnimateFilter());
            }
        }

        private void StopCortine()
        {
            // Stops every coroutine on this component and leaves cortineIsPlay true, so
            // PlayCortine can restart the wait.
            StopAllCoroutines();
        }

        /// <summary>
        /// Cleared by a scissors hit, so further trigger entries are ignored until OnMouseUp sets
        /// it again on release.
        /// </summary>
        bool cuttingNow = true;
        private void OnMouseDown()
        {
            if (cuttingNow)
            {
                // Tweens the gel tape to gelTapePoint over 0.1 s, and each tape piece to a Z scale
                // of 2.5 at gelTapePoint1's depth over 0.2 s.
                gelTape.transform.DOMove(gelTapePoint.position, 0.1f);
                gelTape.transform.DORotate(gelTapePoint.rotation.eulerAngles, 0.1f);

                foreach (GameObject item in tape)
                {
                    item.transform.DOScaleZ(2.5f, 0.2f);
                    item.transform.DOMoveZ(gelTapePoint1.transform.position.z, 0.2f);
                }
            }
        }

        private void OnTriggerEnter(Collider other)
        {
            // Only the named collider counts, and only once per press, because cuttingNow is
            // cleared straight away.
            if (other.gameObject.name == tapName && cuttingNow)
            {
                cuttingNow = false;
                InteractionTools.instance.ActiveAll();
                scissors.enabled = true;
                CutTape();
                onTrigger.Invoke();
                sound.Play();
                // The coroutine started by CutTape has already yielded at its first wait, so index
                // is raised before that cut's NextStep runs. With two activeTape entries, the
                // second hit makes index 2, and that cut's NextStep completes the step.
                index++;
            }
        }

        public void CutTape()
        {
            time = GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).length;
            timeBeforPause = time;
            // Started by name; StopAllCoroutines in StopCortine still stops it.
            StartCoroutine("AnimateFilter");
        }

        private IEnumerator AnimateFilter()
        {
            cortineIsPlay = true;
            // If the saved time is zero, the whole body is skipped, including revealing tape and
            // NextStep.
            if (timeBeforPause > 0)
            {
                invincibleTimeLeft = timeBeforPause;
                while (invincibleTimeLeft > 0)
                {
                    timeBeforPause = invincibleTimeLeft;

                    if (EventsManager.instance)
                    {
                        // Called on every frame of the wait, which keeps step switching blocked
                        // while the cut plays.
                        EventsManager.instance.DisableSwitchStepsOrder();
                    }

                    // The condition already holds inside the loop, so this only yields; each pass
                    // then subtracts the frame's Time.deltaTime. A 1.5 s state paused after 0.5 s
                    // leaves timeBeforPause near 1.0 for the resumed run.
                    yield return new WaitUntil(() => invincibleTimeLeft != 0);

                    invincibleTimeLeft -= Time.deltaTime;
                }
            

            ActiveObjects(true);
            InActiveObjects();
            activeTape[currentIndex].SetActive(true);
            GetComponent<Animator>().enabled = false;
            // Disables the animator and rewinds the state named animatorName[0] to time 0, so the
            // next cut starts from the beginning once the animator is enabled again.
            GetComponent<Animator>().Play(animatorName[0], -1, 0);
            currentIndex++;
            NextStep();
            }
            cortineIsPlay = false;
        }

        private void ActiveObjects(bool value)
        {
            foreach (GameObject item in activeObjects)
            {
                item.SetActive(value);
                // The stretch tween also runs when value is false, where it applies to the objects
                // being hidden.
                item.transform.DOScaleZ(2.5f, 0.2f);
                item.transform.DOMoveZ(gelTapePoint1.transform.position.z, 0.2f);
            }
        }

        private void InActiveObjects()
        {
            foreach (GameObject item in inAactiveObjects)
            {
                item.SetActive(false);
            }
        }

        private void OnMouseUp()
        {
            cuttingNow = true;
        }

        public void NextStep()
        {
            // Compares index (trigger hits) rather than currentIndex, so the step completes at the
            // end of the last cut's wait.
            if (index == activeTape.Length)
            {
                StepsOrderTemplate.instance.SetStepCompleted();
                gelTape.transform.position = initgelTape.position; 
                gelTape.transform.rotation = initgelTape.rotation;
                // Hides activeObjects again after the final cut.
                ActiveObjects(false);
            }
        }
    }
}
