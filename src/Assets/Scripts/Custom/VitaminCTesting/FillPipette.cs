/*
 * Single-material pipette that shows its level on a UI Image instead of a blend shape. While it is
 * held, each trigger contact is handled once StopWait releases the wait flag. A MaterialData
 * source of materialType fills it and raises onFill. When pipetteType is Pipe, a full pipette
 * empties into a VitaminCTesting.Pipe that accepts the material, optionally freezing dragging for
 * 0.9 seconds. Fill fills it directly, with no step or state checks.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Image = UnityEngine.UI.Image;

namespace Template

{
    /// <summary>
    /// Clips for pick-up, drop, fill and empty; FillPipette itself plays only fill and empty.
    /// </summary>
    [System.Serializable]
    public class BuretteSounds
    {
        public UnityEngine.AudioClip pickUP;
        public UnityEngine.AudioClip drop;
        public UnityEngine.AudioClip fill;
        public UnityEngine.AudioClip empty;
    }


    public class FillPipette : MonoBehaviour
    {
        [Header("Inspector Values")] public PipetteType pipetteType;

        /// <summary>
        /// Amount handed to the pipe's IncreaseFill on each accepted empty.
        /// </summary>
        public float fillAmountPipe = 0.03f;

        public Image fillSlider;

        public MaterialsSolution.MaterialType materialType;

        public Color color;

        public BuretteSounds buretteSounds;

        public bool fillWhenPickUp;
        public GameObject effectDropWater;
        /// <summary>
        /// Raised only when filled from a matching source, not by Fill.
        /// </summary>
        public UnityEvent onFill;

        [Header("on Play Values")] public float filled;

        public bool isFill;

        public bool inHand;

        public bool freezOnEmpty;

        private DragGameObject drag;
        private RepostionObject repostion;
        private RotateWhenDrag rotate;
        private AudioSource audioSource;
        bool wait = false;

        private void Awake()
        {
            audioSource = GetComponent<AudioSource>();
            drag = GetComponent<DragGameObject>();
            repostion = GetComponent<RepostionObject>();
            rotate = GetComponent<RotateWhenDrag>();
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
            filled = 0;
            fillSlider.fillAmount = 0;
            isFill = false;
            wait = false;
            SettingsManager.OnChangeSfx += SetMuteValue;
        }

        private void OnTriggerEnter(Collider other)
        {
            // Cancels any pending contact, then handles this one once StopWait sets the flag.
            if (inHand)
            {
                wait = false;
                StopAllCoroutines();
                StartCoroutine(StopWait());
                StartCoroutine(FillAndEmptyCoroutine(other));

            }
        }
        void FillAndEmpty(Collider other)
        {
            if (other.GetComponent<MaterialData>() != null && inHand && !isFill)
            {
                if (other.GetComponent<MaterialData>().materialType == materialType)
                {
                    isFill = true;
                    fillSlider.DOFillAmount(1, 0.05f);
                    PlaySound(buretteSounds.fill);
                    onFill.Invoke();
                }

                return;
            }
            else if (pipetteType == PipetteType.Pipe)
            {
                var p = other.GetComponent<VitaminCTesting.Pipe>();

                // Refused when the pipe has rules left but its current rule is for another step.
                if(p!= null && isFill == true && inHand ==true && (p.currentRuleIndex) < p.mterialRules.Count && p.IsTrueStep() == false)
                {
                    return;
                }
                else 
                if (p != null && isFill == true && inHand == true)
                {
                    // ShowMessage and SetPlusText run for any full pour onto the pipe, whether or
                    // not the material is accepted.
                    p.ShowMessage();
                    if (p.CheckAccesMaterial(materialType))
                    {
                        if (freezOnEmpty == true)
                        {
                            drag.blockDrag = true;
                            repostion.enabled = false;
                            rotate.enabled = false;
                            Invoke("EndFill", 0.9f);
                        }
                        // The level and slider reset to empty only when the pipe accepts the
                        // material; otherwise the pipette stays full.
                        p.IncreaseFill(fillAmountPipe, gameObject);
                        p.materialsInside.Add(materialType);
                        filled = 0;
                        fillSlider.DOFillAmount(0, 0.05f);
                        isFill = false;
                        p.ColorFill();
                        PlaySound(buretteSounds.empty);
                        // The drop effect is switched on here and never switched off by this
                        // class.
                        effectDropWater.SetActive(true);
                    }
                    
                    
                    p.SetPlusText();
                    
                }
            }

            wait = false;
        }
        IEnumerator StopWait()
        {
            // A zero-second wait, so the flag is set when the coroutine is next resumed rather
            // than within the same call.
            yield return new WaitForSeconds(0);
            wait = true;
        }

        IEnumerator FillAndEmptyCoroutine(Collider col)
        {
            yield return new WaitUntil(() => wait);
            FillAndEmpty(col);
        }

        /// <summary>
        /// Waits two seconds, then unfreezes; StopAllCoroutines in OnTriggerEnter cancels it if it
        /// is running.
        /// </summary>
        IEnumerator EndFilling()
        {
            yield return new WaitForSeconds(2);
            EndFill();
        }


        private  void EndFill()
        {
            if (freezOnEmpty == true)
            {
                drag.blockDrag = false;
                repostion.enabled = true;
                rotate.enabled = true;
            }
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
        /// Direct fill, called by InputPipette on pick-up. It does not check isFill and does not
        /// raise onFill; the slider fills over half a second.
        /// </summary>
        public void Fill()
        {
            filled = .7f;
            isFill = true;
            fillSlider.DOFillAmount(1, 0.5f);
            PlaySound(buretteSounds.fill);
        }
    }
}
