/*
 * Plays a timed sequence of beaker effects that continues across pauses. PlayParticls optionally
 * starts a 30 s scale tween on matBall and launches EnableEffects. That coroutine shows effects[0]
 * after 1 s, counts down 2.5 s, shows effects[1] to effects[6], then counts down 15 s. It then
 * optionally moves matBall to endVal, completes the current step and stops the audio. The pause
 * event stops the coroutine, and the resume event restarts it if it was mid-run, using the
 * remaining times saved in timeBeforPause and timeBeforPause1.
 */
using System.Collections;
using Template;
using UnityEngine;
using DG.Tweening;

namespace SodiumReaction
{
    public class EffectsOnBeaker : MonoBehaviour
    {
        public GameObject matBall;
        public ParticleSystem[] effects;
        public AudioSource audioSource;
        public bool scaleMat;
        public bool scaleMat2;
        public bool moveDown;
        public Transform endVal;
        private float invincibleTimeLeft;
        const float time = 2.5f;
        const float time1 = 15;

        float timeBeforPause;
        float timeBeforPause1;

        /// <summary>
        /// Set only after the first 1 s wait and cleared at the end, so a pause during that first
        /// second is not resumed.
        /// </summary>
        bool cortineIsPlay;

        private void Start()
        {
            EventsManager.psuseExp += PauseExp;
            EventsManager.resumExp += ResumExp;

            timeBeforPause = time;
            timeBeforPause1 = time1;
        }
        private void OnDestroy()
        {
            EventsManager.psuseExp -= PauseExp;
            EventsManager.resumExp -= ResumExp;
        }

        private void ResumExp()
        {
            if (cortineIsPlay)
            {
                StartCoroutine(EnableEffects());
            }
        }
        private void PauseExp()
        {
            StopAllCoroutines();
        }
        public void PlayParticls()
        {
            if (scaleMat)
            {
                matBall.transform.DOScale(new Vector3(0, 0, 0), 30);
            }
            if (scaleMat2)
            {
                matBall.transform.DOScale(new Vector3(0.7f, 0.7f, 0.7f), 30);
            }
            StartCoroutine(EnableEffects());
        }


        IEnumerator EnableEffects()
        {
            yield return new WaitForSeconds(1);
            effects[0].gameObject.SetActive(true);
            cortineIsPlay = true;
            if (timeBeforPause > 0f)
            {
                invincibleTimeLeft = timeBeforPause;
                while (invincibleTimeLeft > 0f)
                {
                    // Saves the remaining time each frame so a restart after a pause continues
                    // from it. For example, paused 1 s into the 2.5 s phase, the restart waits 1 s
                    // again and then counts down about 1.5 s.
                    timeBeforPause = invincibleTimeLeft;

                    // Inside the loop the value is above zero, so this only yields until the next
                    // frame, giving one deltaTime decrement per frame.
                    yield return new WaitUntil(() => invincibleTimeLeft != 0f);

                    invincibleTimeLeft -= Time.deltaTime;
                }

                // effects needs at least seven entries.
                effects[1].gameObject.SetActive(true);
                effects[2].gameObject.SetActive(true);
                effects[3].gameObject.SetActive(true);
                effects[4].gameObject.SetActive(true);
                effects[5].gameObject.SetActive(true);
                effects[6].gameObject.SetActive(true);
            }
            if (timeBeforPause1 > 0f)
            {
                invincibleTimeLeft = timeBeforPause1;
                while (invincibleTimeLeft > 0f)
                {
                    timeBeforPause1 = invincibleTimeLeft;

                    yield return new WaitUntil(() => invincibleTimeLeft != 0f);

                    invincibleTimeLeft -= Time.deltaTime;
                }

                if (moveDown)
                {
                    matBall.transform.DOMove(endVal.transform.position, 1f);
                }
                StepsOrderTemplate.instance.SetStepCompleted();
                audioSource.Stop();
            }
            cortineIsPlay = false;
        }
    }
}
