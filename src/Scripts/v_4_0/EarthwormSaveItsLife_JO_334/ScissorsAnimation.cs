/*
 * Controls a scissors animation that cuts tape pieces one at a time. CutTape starts a cut only
 * while the animator is in state animatorName[0], no cut is running, and
 * IsInBoundOfAarrayHelper.InBound accepts currentIndex for activeTape. The cut waits the state's
 * length, pausable through the shared pause and resume events. It then shows and hides objects,
 * reveals the next tape piece, rewinds the scissors and gel tape animations and frees the scissors
 * for the next cut. NextStep completes the step once currentIndex leaves activeTape's range.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Template;

namespace EarthwormSaveItsLife_JO_334
{
    public class ScissorsAnimation : MonoBehaviour
    {
        [SerializeField] private string[] animatorName;
        [SerializeField] private GameObject[] activeObjects;
        [SerializeField] private GameObject[] inAactiveObjects;
        [SerializeField] private GameObject[] activeTape;
        [SerializeField] private GameObject gelTape;

        /// <summary>
        /// Set while a cut is running, so repeated CutTape calls do nothing until the wait ends.
        /// </summary>
        private bool isPlay =false;
        private bool isOnTable;
        /// <summary>
        /// Index of the next tape piece to reveal; each finished cut advances it by one.
        /// </summary>
        private int currentIndex;

        private float invincibleTimeLeft;
        private float time;
        private float timeBeforPause;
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

        private void Start()
        {
            EventsManager.psuseExp += StopCortine;
            EventsManager.resumExp += PlayCortine;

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
            StopAllCoroutines();
        }

        public void CutTape()
        {
            // The call is ignored unless all three conditions hold.
            if (GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName(animatorName[0]) && !isPlay && IsInBoundOfAarrayHelper.InBound(currentIndex, activeTape))
            {
                // Read again here so the wait matches the current state rather than the one seen
                // at Start.
                time = GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).length;
                timeBeforPause = time;
                StartCoroutine("AnimateFilter");
                isPlay = true;
            }
        }

        private IEnumerator AnimateFilter()
        {
            cortineIsPlay = true;
            if (timeBeforPause > 0)
            {
                invincibleTimeLeft = timeBeforPause;
                while (invincibleTimeLeft > 0)
                {
                    timeBeforPause = invincibleTimeLeft;

                    if (EventsManager.instance)
                    {
                        EventsManager.instance.DisableSwitchStepsOrder();
                    }

                    // The condition holds inside the loop, so this only yields. Each pass
                    // subtracts Time.deltaTime and saves the remainder, so a pause 0.4 s into a 1
                    // s state resumes with about 0.6 s.
                    yield return new WaitUntil(() => invincibleTimeLeft != 0);

                    invincibleTimeLeft -= Time.deltaTime;
                }

                ActiveObjects();
                InActiveObjects();
                // Reveals the current piece and then advances the index: with three pieces, the
                // third cut reveals activeTape[2] and leaves currentIndex at 3.
                activeTape[currentIndex++].SetActive(true);
                GetComponent<Animator>().enabled = false;
                GetComponent<Animator>().Play(animatorName[0], -1, 0);
                // Restarts the gel tape's animatorName[1] state from its start, ready for the next
                // cut.
                gelTape.GetComponent<Animator>().Play(animatorName[1], -1, 0);
                isPlay = false;
            }
            cortineIsPlay = false;
        }

        public void NextStep()
        {
            // With three pieces, this first passes after the third cut, when currentIndex is 3.
            if (!IsInBoundOfAarrayHelper.InBound(currentIndex, activeTape))
            {
                StepsOrderTemplate.instance.SetStepCompleted();
            }
        }

        private void ActiveObjects()
        {
            foreach (GameObject item in activeObjects)
            {
                item.SetActive(true);
            }
        }

        private void InActiveObjects()
        {
            foreach (GameObject item in inAactiveObjects)
            {
                item.SetActive(false);
            }
        }

        bool cutNow = true;
        public void RestartAnimation()
        {
            // IsOnTable is cleared just before the check, so the block below always runs.
            IsOnTable = false;

            if (!IsOnTable)
            {
                cutNow = true;
                // Speed 0 holds the gel tape on frame 0 of animatorName[1], and its collider
                // becomes a trigger.
                gelTape.GetComponent<Animator>().speed = 0;
                gelTape.GetComponent<Collider>().isTrigger = true;
                gelTape.GetComponent<Animator>().Play(animatorName[1], -1, 0);
            }
        }

        public void RemovePicked()
        {
            // Skips the call when no EventsManager instance exists.
            if (EventsManager.instance)
            {
                EventsManager.instance.RemovePicked();
            }
        }
    }
}
