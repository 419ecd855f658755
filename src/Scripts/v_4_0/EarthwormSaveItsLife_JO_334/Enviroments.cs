/*
 * Drives an environment step from a camera focus and a tooltip list. Play focuses the camera,
 * flags instruction 12 of the current language to highlight tools and starts the list, once only.
 * When the list raises onEnd, EndToolTip clears instruction 2's flag and completes the step.
 * MoveNext instead completes the step after an 8-second wait that survives pause and resume by
 * saving its remaining time each frame.
 */
using System.Collections;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using Template;

namespace EarthwormSaveItsLife_JO_334
{
    /// <summary>
    /// Inspector-editable pair of a tip object and its wait in seconds.
    /// </summary>
    [Serializable]
    public class EnviromentTips
    {
        public GameObject tip;
        public float timeToWait;
    }

    public class Enviroments : MonoBehaviour
    {
        public CameraFucosOnObject cameraFocus;
        public ListTools listTools;

        private bool isEnd;
        private bool isTooltipEnd;
        private bool isPlay;

        private float invincibleTimeLeft;
        /// <summary>
        /// Fixed wait, in seconds, before MoveNext completes the step.
        /// </summary>
        private const float time = 8;
        private float timeBeforPause;
        /// <summary>
        /// True while the wait runs or is paused, so the resume event can restart it.
        /// </summary>
        private bool cortineIsPlay;

        private void Start()
        {
            EventsManager.psuseExp += StopCortine;
            EventsManager.resumExp += PlayCortine;
            timeBeforPause = time;

            // The listener is added in Start, so onEnd raised before Start is not handled here.
            listTools.onEnd.AddListener(EndToolTip);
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
                StartCoroutine(WaitThenGo());
            }
        }

        private void StopCortine()
        {
            StopAllCoroutines();
        }

        public void Play()
        {
            if (!isPlay)
            {
                cameraFocus.FocusOn();
                // Sets the flag on index 12 of the current language's instruction list; isPlay
                // keeps this block from running twice.
                ListInstructionsManager.instance.instructionsLanguages[SettingsManager.instance.LanguageIndex].instructions[12].HighlightTools = true;
                listTools.Play();
                isPlay = true;
            }
        }

        public void EndToolTip()
        {
            ListInstructionsManager.instance.instructionsLanguages[SettingsManager.instance.LanguageIndex].instructions[2].HighlightTools = false;
            isTooltipEnd = true;
            // isTooltipEnd has just been set, so GoNext completes the step and clears the flag
            // again.
            GoNext();
        }

        public void MoveNext()
        {
            if (!isEnd)
            {
                StartCoroutine(WaitThenGo());
                // isEnd limits this to one wait per component.
                isEnd = true;
            }
        }

        public void GoNext()
        {
            if (isTooltipEnd)
            {
                StepsOrderTemplate.instance.SetStepCompleted();
                isTooltipEnd = false;
            }
        }

        private IEnumerator WaitThenGo()
        {
            cortineIsPlay = true;
            if (timeBeforPause > 0)
            {
                invincibleTimeLeft = timeBeforPause;
                while (invincibleTimeLeft > 0)
                {
                    timeBeforPause = invincibleTimeLeft;

                    // The condition holds inside the loop, so this only yields; each pass then
                    // subtracts Time.deltaTime.
                    yield return new WaitUntil(() => invincibleTimeLeft != 0);

                    invincibleTimeLeft -= Time.deltaTime;
                }

                StepsOrderTemplate.instance.SetStepCompleted();
            }
            cortineIsPlay = false;
        }
    }
}
