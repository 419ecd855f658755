/*
 * Walks a hand hint through a sequence of reference points. After a per-language start delay, it
 * places the hint at each point in turn, plays its motion, shows it for that point's per-language
 * wait, then hides it and moves on.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Template
{
    [System.Serializable]
    public class TimeToWait
    {
        public float[] time;
    }

    public class ArrowHintManager : MonoBehaviour
    {
        public static ArrowHintManager instance;
        [Header("Reference Points for hints to move on it ")]
        [SerializeField] Transform[] positions;
        [Header("Time to wait Before switch to other position")]
        [Space]
        [SerializeField] TimeToWait[] timeToWait;
        [SerializeField]
        [Space]
        [Header("Time to start the animation first index for arabic ")]
        float[] timeToStart;
        [SerializeField] GameObject hint;
        /// <summary>
        /// currentIndex is never reset, so re-enabling after the last point only hides the hint
        /// again once the start delay passes.
        /// </summary>
        private int currentIndex;
        void Awake()
        {
            // Only the first instance registers; later ones stay alive but are not reachable
            // through instance.
            if (instance == null)
            {
                instance = this;
            }
        }
        private void OnEnable()
        {
            StartCoroutine(ChangePosition());
        }
        private void OnDisable()
        {
            if (hint != null)
            {
                hint.SetActive(false);
            }
        }

        IEnumerator ChangePosition()
        {
            yield return new WaitForSeconds(timeToStart[SettingsManager.instance.OtherLanguageIndex]);

            while (true)
            {
                if (currentIndex > positions.Length - 1)
                {
                    hint.SetActive(false);
                    break;
                }
                hint.transform.position = positions[currentIndex].position;
                hint.transform.rotation = positions[currentIndex].rotation;
                hint.GetComponent<MoveHand>().PlayAnimation();

                hint.SetActive(true);
                // Each language's time array needs an entry for every position, or this indexing
                // fails.
                yield return new WaitForSeconds(timeToWait[SettingsManager.instance.OtherLanguageIndex].time[currentIndex]);
                currentIndex += 1;
                hint.SetActive(false);

            }
        }
    }
}
