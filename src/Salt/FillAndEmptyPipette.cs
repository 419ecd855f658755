/*
 * Drives a hand-held pipette that loads one dose from a MaterialData source of its own
 * materialType and unloads it into a Beaker. Entering any trigger while inHand cancels pending
 * coroutines and starts two. StopWait sets wait after 0.05 seconds, and FillAndEmptyCoroutine
 * waits for that flag before running FillAndEmpty, so only the latest contact in that window is
 * handled. isFill marks a loaded pipette: filling needs it false and emptying needs it true. The
 * sfx mute subscription is added in InitStart and removed in OnDestroy.
 */
using System;
using System.Collections;
using Template;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace Salt
{
    public class FillAndEmptyPipette : MonoBehaviour
    {
        [System.Serializable]
        public class BuretteSounds
        {
            public AudioClip pickUP;
            public AudioClip drop;
            public AudioClip fill;
            public AudioClip empty;
        }
        [Header("Inspector Values")]
        public Image fillSlider;
        public MaterialsSolution.MaterialType materialType;
        public Color color;
        public BuretteSounds buretteSounds;
        public bool fillWhenPickUp;
        public GameObject effectDropWater;
        [Header("on Play Values")]
        public float filled;
        public bool isFill;
        public bool inHand;
        public UnityEvent onFill;
        AudioSource audioSource;
        /// <summary>
        /// Amount passed to Beaker.IncreaseFill for each dose.
        /// </summary>
        public float fillAmountPipe = 0.03f;
        bool wait;
        void Awake()
        {
            audioSource = GetComponent<AudioSource>();
        }
        private void Start()
        {
            InitStart();
        }

        private void OnDestroy()
        {
            SettingsManager.OnChangeSfx -= SetMuteValue;
        }
        void InitStart()
        {
            filled = 0;
            fillSlider.fillAmount = 0;
            isFill = false;
            wait = false;

            SettingsManager.OnChangeSfx += SetMuteValue;
        }
        private void OnTriggerEnter(Collider other)
        {
            if (inHand)
            {
                // Clearing wait and stopping coroutines restarts the 0.05 second delay, so an
                // earlier pending contact is dropped in favour of this collider.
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
                // Runs only when the pipette is not held. A pipette released inside a trigger
                // loses its dose when it leaves; a held one keeps it.
                filled = 0;
                isFill = false;
                fillSlider.fillAmount = 0;
            }
        }
        void FillAndEmpty(Collider other)
        {
            // A held, empty pipette touching any MaterialData returns here. Only a matching
            // materialType loads it, and a source never falls through to the beaker checks.
            if (other.GetComponent<MaterialData>() != null && inHand && !isFill)
            {
                if (other.GetComponent<MaterialData>().materialType == materialType)
                {
                    isFill = true;
                    fillSlider.DOFillAmount(1, 0.01f);
                    PlaySound(buretteSounds.fill);
                    onFill.Invoke();
                }
                return;
            }
            // When ExpType is 0 and the beaker still has rules left, a drop at the wrong
            // instruction step is ignored and the pipette keeps its load.
            if (other.GetComponent<Beaker>() != null && isFill && inHand && (int)SettingsManager.instance.ExpType == 0 && other.GetComponent<Beaker>().currentRuleIndex < other.GetComponent<Beaker>().mterialRules.Count && !other.GetComponent<Beaker>().IsTrueStep())
            {
                return;
            }

            // IncreaseFill uses the current rule. The Add that follows makes ColorFill read that
            // same rule through materialsInside.Count - 1.
            if (other.GetComponent<Beaker>() != null && isFill && inHand && other.GetComponent<Beaker>().CheckAccesMaterial(materialType))
            {
                other.GetComponent<Beaker>().IncreaseFill(fillAmountPipe);
                other.GetComponent<Beaker>().materialsInside.Add(materialType);
                filled = 0;
                fillSlider.DOFillAmount(0, 0.01f);
                isFill = false;
                other.GetComponent<Beaker>().ColorFill();
                effectDropWater.SetActive(true);
                PlaySound(buretteSounds.empty);
            }
            // Cleared so the next contact has to wait out StopWait again.
            wait = false;
        }


        IEnumerator StopWait() 
        {
            yield return new WaitForSeconds(.05f);
            wait = true;
        }
        IEnumerator FillAndEmptyCoroutine(Collider col) 
        {
            yield return new WaitUntil(()=> wait);
            FillAndEmpty(col);
        }
        void SetMuteValue()
        {
            audioSource.mute = SettingsManager.instance.Sfx;
        }
        public void PlaySound(AudioClip clip)
        {
            // Stopping first makes a new clip cut off any sound already playing from this source.
            audioSource.Stop();
            audioSource.PlayOneShot(clip);
        }
        public void Fill()
        {
            // Preloads as if picked up full. filled becomes 0.7 while the slider goes to 1; the
            // trigger path sets isFill without changing filled.
            filled = .7f;
            isFill = true;
            fillSlider.DOFillAmount(1, 0.5f);
            PlaySound(buretteSounds.fill);
        }
    }
}
