/*
 * Plays a fixed per-language sequence of tool hints. After timeToStart, each tool flickers in a
 * loop for its own timeToWait and is stopped before the next one starts.
 * SettingsManager.OtherLanguageIndex picks the sequence when Play is called.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace HighlightTool
{
    [System.Serializable]
    public class LanguageTime
    {
        public Languages languages;
        public StepTool[] stepTools;
    }

    [System.Serializable]
    public class StepTool
    {
        public float timeToWait;
        public HitTool tool;
    }

    public class HighlightTools : MonoBehaviour
    {
        public static HighlightTools instance;

        [SerializeField]
        private LanguageTime[] time;

        bool playHint;

        int currentindex;

        int currentLangauageIndex;

        public float timeToStart = 1;

        void Awake()
        {
            // Every instance overwrites the static reference, so the last one to wake is the one
            // used.
            instance = this;
            currentindex = 0;
        }

        public void Play()
        {
            currentLangauageIndex = Template.SettingsManager.instance.OtherLanguageIndex;
            playHint = true;
            StartCoroutine(PlayHint());
        }

        public void StopPlay()
        {
            // The coroutine ends only at its next check of playHint, after the current wait; the
            // loop below stops the tools right away.
            playHint = false;

            if (time.Length < 1)
                return;

            for (int i = 0; i < time[currentLangauageIndex].stepTools.Length; i++)
            {
                time[currentLangauageIndex].stepTools[i].tool.StopHint();
            }
        }

        IEnumerator PlayHint()
        {
            yield return new WaitForSeconds(timeToStart);
            while (playHint)
            {
                // Example with three tools: after tools 0, 1 and 2 have played, currentindex is 3,
                // is set back to 2, and the loop stops. A later Play starts from index 2, so only
                // the last tool plays again.
                if (currentindex == time[currentLangauageIndex].stepTools.Length)
                {
                    currentindex -= 1;
                    playHint = false;
                    yield break;
                }

                time[currentLangauageIndex].stepTools[currentindex].tool.Hint(true);
                yield return new WaitForSeconds(time[currentLangauageIndex].stepTools[currentindex].timeToWait);
                time[currentLangauageIndex].stepTools[currentindex].tool.StopHint();
                currentindex += 1;
            }
        }
    }
}
