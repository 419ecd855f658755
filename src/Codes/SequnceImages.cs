/*
 * Plays a sprite slideshow on an Image. After startDelay seconds it shows each sprite in order,
 * one every delay seconds, and ends after the last sprite. Play continues from currentIndex, while
 * RePlay starts from the first sprite. Pause keeps the position and Stop rewinds it, and both end
 * the loop only at its next check. The context menu entries call these methods from the inspector.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Template
{
    public class SequnceImages : MonoBehaviour
    {
        public Image img;
        public Sprite[] images;
        public int currentIndex;
        public bool isPlay;
        public float delay = 1;
        public float startDelay = 5;
        public void Play()
        {
            isPlay = true;
            // Stopping earlier coroutines first keeps at most one loop running. Resuming with Play
            // still waits the full startDelay again.
            StopAllCoroutines();
            StartCoroutine(PlaySequnce());
        }
        public void RePlay()
        {
            currentIndex = 0;
            isPlay = true;
            StopAllCoroutines();
            StartCoroutine(PlaySequnce());
        }

        public void Stop()
        {
            isPlay = false;
            currentIndex = 0;
        }
        public void Pause()
        {
            isPlay = false;
        }

        IEnumerator PlaySequnce()
        {
            yield return new WaitForSeconds(startDelay);
            while (isPlay)
            {
                // After the last sprite the index resets to 0 and the loop ends, so the final
                // sprite stays on the image.
                if (currentIndex >= images.Length)
                {
                    isPlay = false;
                    currentIndex = 0;
                    yield break;
                }

                img.sprite = images[currentIndex];
                currentIndex++;
                yield return new WaitForSeconds(delay);
            }

            yield return new WaitForSeconds(0);
        }
        [ContextMenu("Test")]
        public void Test()
        {
            Play();
        }
        [ContextMenu("Pause")]
        public void PauseTest()
        {
            Pause();
        }
        [ContextMenu("Stop")]
        public void Stopt()
        {
            Stop();
        }
        [ContextMenu("Replay")]
        public void Replay()
        {
            RePlay();
        }
    }

}
