/*
 * Drives a held dropper: while inHand, each trigger entry schedules a fill-or-empty step 0.5 s
 * later that sets fields on fillSolotion, and emptying into a collider named in othersFill also
 * enables the drip effect. The wait flag and the two coroutines make that delay. Sound mute
 * follows the settings' Sfx flag through an event subscribed in InitStart and removed in
 * OnDestroy.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
namespace Template
{
    public class FillAndEmptyEyeDropper1 : MonoBehaviour
    {
        [Header("Inspector Values")]
        public string[] othersFill;
        public FillingSolotion fillSolotion;
        public Color color;

        public BuretteSounds buretteSounds;
        public bool fillWhenPickUp;
        public GameObject effectDropWater;



        [Header("on Play Values")]
        public bool isFill;
        public bool inHand;
        AudioSource audioSource;

        [System.Serializable]
        public class BuretteSounds
        {
            public AudioClip pickUP;
            public AudioClip drop;
            public AudioClip fill;
            public AudioClip empty;

        }
        private void Awake()
        {
            audioSource = GetComponent<AudioSource>();
        }

        void Start()
        {
            InitStart();
        }
        private void OnDestroy()
        {
            SettingsManager.OnChangeSfx -= SetMuteValue;
        }
        void InitStart()
        {
            isFill = false;
            wait = false;
            SettingsManager.OnChangeSfx += SetMuteValue;
        }

        /// <summary>
        /// Resetting wait and stopping every coroutine before starting both again means only the
        /// latest entry is acted on; two entries 0.3 s apart give a single step, 0.5 s after the
        /// second.
        /// </summary>
        private void OnTriggerEnter(Collider other)
        {
            if (inHand)
            {
                wait = false;
                StopAllCoroutines();
                StartCoroutine(StopWait());
                StartCoroutine(FillAndEmptyCoroutine(other));
            }
        }
        private void OnTriggerExit(Collider other)
        {
            if (!inHand)
            {
                isFill = false;
            }
        }

        private void FillAndEmpty(Collider other)
        {

            if (inHand && !isFill)
            {
                isFill = true;

                fillSolotion.shouldIncrease = true;
                fillSolotion.currentFill = 80;
            }

            // Emptying needs the collider's exact, case-sensitive name to match an entry in
            // othersFill; it zeroes currentFill and switches the solution from increasing to
            // decreasing.
            if (isFill && inHand && IsActiveItem(other.gameObject.name))
            {
                fillSolotion.shouldIncrease = false;
                fillSolotion.shouldDecrease = true;
                fillSolotion.currentFill = 0;
                isFill = false;

                effectDropWater.SetActive(true);
            }
        }
        bool wait;
        IEnumerator StopWait()
        {
            yield return new WaitForSeconds(0.5f);
            wait = true;
        }
        /// <summary>
        /// Waits for the flag StopWait raises after 0.5 s, so FillAndEmpty still gets the entered
        /// collider even if it has since left the trigger.
        /// </summary>
        IEnumerator FillAndEmptyCoroutine(Collider col)
        {
            yield return new WaitUntil(() => wait);

            FillAndEmpty(col);
        }
        void SetMuteValue()
        {
            audioSource.mute = SettingsManager.instance.Sfx;
        }
        public void PlaySound(AudioClip clip)
        {
            audioSource.Stop();
            audioSource.PlayOneShot(clip);
        }
        /// <summary>
        /// Fills without checking inHand and plays the fill clip, whereas the trigger path plays no
        /// sound.
        /// </summary>
        public void Fill()
        {
            isFill = true;
            isFill = true;

            fillSolotion.shouldIncrease = true;
            fillSolotion.currentFill = 80;

            PlaySound(buretteSounds.fill);
        }
        bool IsActiveItem(string name)
        {
            for (int i = 0; i < othersFill.Length; i++)
            {
                if (name == othersFill[i])
                    return true;
            }
            return false;
        }
    }
}
