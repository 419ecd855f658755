/*
 * Plays a named state on one of several Animators, chosen by currentIndex or by an explicit index,
 * either at once or after a delay. The delayed play by currentIndex goes through a CorotinePause
 * built in Start with PlayAfter as its callback, and the indexed delay uses its own coroutine.
 */
using System.Collections;
using System;
using UnityEngine;
using Template;

namespace AnimationTemplate
{
    [Serializable]
    public class AnimationValues
    {
        public Animator anim;
        public string transitionName;
    }

    public class PlayAnimation : MonoBehaviour
    {
        public AnimationValues[] animationValues;
        public int currentIndex;
        public float timeToWait;

        CorotinePause corotinePause;

        public int CurrentIndex { get => currentIndex; set => currentIndex = value; }

        void Start()
        {
            corotinePause = new CorotinePause(timeToWait, PlayAfter);
            corotinePause.StartEvents();
        }

        private void OnDestroy()
        {
            corotinePause.OnDestroyEvents();
        }

        public void Play()
        {
            animationValues[currentIndex].anim.Play(animationValues[currentIndex].transitionName);
        }

        public void Play(int index)
        {
            animationValues[index].anim.Play(animationValues[index].transitionName);
        }

        /// <summary>
        /// The new time is written to corotinePause before it starts, and PlayAfter reads
        /// currentIndex when it runs, not when this method is called.
        /// </summary>
        public void PlayAfterTime(float time)
        {
            timeToWait = time;
            corotinePause.time = time;
            corotinePause.StartCorotinePause();
        }

        public void PlayAfteTime(float time, int index)
        {
            timeToWait = time;
            // StartCoroutine runs up to the WaitForSeconds at once, so the wait uses the time just
            // set, and the index is fixed at call time.
            StartCoroutine(PlayAfterWithIndex(index));
        }

        void PlayAfter(){
            Play();
        }

        public IEnumerator PlayAfterWithIndex(int index)
        {
            yield return new WaitForSeconds(timeToWait);
            Play(index);
        }
    }
}
