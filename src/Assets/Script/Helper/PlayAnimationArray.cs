/*
 * Keeps a list of animator and state-name pairs and plays one by index, either at once or after a
 * delay. currentIndex is shared state: Play, PlayNext and the delayed coroutines all read it, and
 * PlayNext moves it on by one after playing. Each coroutine reads its delay from the timeToPlay of
 * the entry at currentIndex when it starts.
 */
using System.Collections;
using UnityEngine;

namespace Template
{
    /// <summary>
    /// One playable entry: Animator.Play is called on anim with transitionName as the state name,
    /// and timeToPlay is the delay in seconds for the delayed methods.
    /// </summary>
    [System.Serializable]
    public class AnimationValues
    {
        public Animator anim;
        public string transitionName;
        public float timeToPlay;

    }

    public class PlayAnimationArray : MonoBehaviour
    {
        public AnimationValues[] animationValues;
        public int currentIndex;

        public int CurrentIndex
        {
            get { return currentIndex; }
            set { currentIndex = value; }

        }

        public void Play()
        {
            animationValues[currentIndex].anim.Play(animationValues[currentIndex].transitionName);
        }

        /// <summary>
        /// Plays the current entry and then advances the index, so repeated calls walk the array in
        /// order. Nothing wraps the index, so once it equals the array length the next call throws
        /// IndexOutOfRangeException.
        /// </summary>
        public void PlayNext()
        {

            animationValues[currentIndex].anim.Play(animationValues[currentIndex].transitionName);
            currentIndex++;


        }
        public void Play(int index)
        {
            animationValues[index].anim.Play(animationValues[index].transitionName);
        }
        /// <summary>
        /// The delay is stored on the current entry first because PlayAfter reads it from there.
        /// After the wait it plays whatever entry currentIndex points to at that moment.
        /// </summary>
        public void PlayAfteTime(float time)
        {
            animationValues[currentIndex].timeToPlay = time;
            StartCoroutine(PlayAfter());
        }


        public void PlayAfteTime(float time, int index)
        {
            animationValues[currentIndex].timeToPlay = time;
            StartCoroutine(PlayAfterWithIndex(index));
        }




        public IEnumerator PlayAfter()
        {
            yield return new WaitForSeconds(animationValues[currentIndex].timeToPlay);
            Play();
        }

        /// <summary>
        /// Waits for the current entry's delay, then plays the entry at the given index rather than
        /// the one at currentIndex.
        /// </summary>
        public IEnumerator PlayAfterWithIndex(int index)
        {
            yield return new WaitForSeconds(animationValues[currentIndex].timeToPlay);
            Play(index);
        }

        [ContextMenu("Test")]
        public void Test()
        {
            Play();
        }
    }
}
