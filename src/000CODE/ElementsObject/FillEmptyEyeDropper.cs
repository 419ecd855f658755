/*
 * Drives a dropper that is filled from a matching material source and emptied into a Pipe or
 * PaperTest, all by trigger contact while inHand is set. Each contact restarts a 0.5 s wait and
 * only then calls FillAndEmpty, whose branch is chosen by pipetteType; Beaker has no branch and
 * does nothing. The fill level is shown by tweening fillSlider with DOTween, and onFill and
 * onEmpty fire only in Pipe mode. When freezOnEmpty is set, dragging, repositioning and rotating
 * are switched off after a drop and switched back on by EndFill 0.8 s later.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace Template
{
    public class FillEmptyEyeDropper : MonoBehaviour
    {
        [Header("Inspector Values")]
        public PipetteType pipetteType;
        public Image fillSlider;
        /// <summary>
        /// Paper mode fills only from a collider with exactly this name.
        /// </summary>
        public string otherFillName;
        /// <summary>
        /// Paper mode empties only into a collider with exactly this name.
        /// </summary>
        public string otherEmptyName;

        public MaterialsSolution.MaterialType materialType;
        public Color color;
        public BuretteSounds buretteSounds;
        public bool fillWhenPickUp;
        /// <summary>
        /// Amount passed to Pipe.IncreaseFill on each drop.
        /// </summary>
        public float fillAmountPipe = 0.03f;
        /// <summary>
        /// Slider level tweened to when Pipe mode fills; Fill() and Paper mode use 1 instead.
        /// </summary>
        public float fillPipetteAmount = 1;

        /// <summary>
        /// Slider level after a Pipe drop. Only exactly 0 clears isFill, so a value such as 0.5
        /// leaves the dropper filled and every later contact adds another fillAmountPipe.
        /// </summary>
        public float dropPipetteAmount;
        public bool shouldActiveDrops = true;
        public GameObject effectDropWater;


        /// <summary>
        /// Needs DragGameObject, RepostionObject and RotateWhenDrag on this object, since the
        /// freeze dereferences all three.
        /// </summary>
        public bool freezOnEmpty;

        [Header("on Play Values")]
        public float filled;
        public bool isFill;
        public bool inHand;
        public UnityEvent onFill;
        public UnityEvent onEmpty;
        AudioSource audioSource;
        DragGameObject drag;
        RepostionObject repostion;
        RotateWhenDrag rotate;
        public enum PipetteType
        {
            Pipe,
            Beaker,
            Paper
        }

        [System.Serializable]
        public class BuretteSounds
        {
            public AudioClip pickUP;
            public AudioClip drop;
            public AudioClip fill;
            public AudioClip empty;

        }
        /// <summary>
        /// Awake runs first, so audioSource is set and the mute setting is reapplied on each
        /// enable.
        /// </summary>
        private void OnEnable()
        {
            if (audioSource)
            {
                SetMuteValue();
            }
        }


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
            SettingsManager.OnChangeSfx += SetMuteValue;
        }
        private void OnDestroy()
        {
            SettingsManager.OnChangeSfx -= SetMuteValue;
        }
        void InitStart()
        {
            filled = 0f;
            fillSlider.fillAmount = 0;
            isFill = false;
            wait = false;
            SettingsManager.OnChangeSfx += SetMuteValue;
        }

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

        void FillAndEmpty(Collider other)
        {

            // A filled dropper, or a collider without MaterialData, falls through to the emptying
            // branch below.
            if (other.GetComponent<MaterialData>() != null && inHand && !isFill && pipetteType == PipetteType.Pipe)
            {
                if (other.GetComponent<MaterialData>().materialType == materialType)
                {
                    isFill = true;
                    fillSlider.DOFillAmount(fillPipetteAmount, 0.5f);
                    PlaySound(buretteSounds.fill);
                    onFill.Invoke();
                }
                // Returns even on a material mismatch, so a wrong source neither fills nor reaches
                // the emptying checks.
                return;
            }
            else if (pipetteType == PipetteType.Pipe)
            {

                Pipe pipe = other.GetComponent<Pipe>();
                // While the pipe still has rules left, a contact out of order is ignored; this and
                // the other early returns skip the wait reset at the end.
                if (pipe != null && isFill && inHand && pipe.currentRuleIndex < pipe.mterialRules.Count)
                {
                    if (!pipe.IsTrueStep())
                    {
                        return;
                    }
                }
                if (pipe != null && isFill && inHand && pipe.CheckAccesMaterial(materialType))
                {
                    if (shouldActiveDrops)
                    {
                        effectDropWater.SetActive(shouldActiveDrops);
                    }

                    pipe.IncreaseFill(fillAmountPipe, transform);
                    pipe.materialsInside.Add(materialType);
                    fillSlider.DOFillAmount(dropPipetteAmount, 0.1f);
                    if (dropPipetteAmount == 0f)
                    {
                        isFill = false;
                    }
                    pipe.ColorFill();
                    PlaySound(buretteSounds.empty);
                    // EndFill is invoked by name after 0.8 s to undo the freeze; renaming it
                    // breaks the call.
                    if (freezOnEmpty)
                    {
                        drag.blockDrag = true;
                        repostion.enabled = false;
                        rotate.enabled = false;
                        Invoke("EndFill", 0.8f);
                    }
                    onEmpty.Invoke();
                }

            }
            else if (pipetteType == PipetteType.Beaker)
            {

            }
            else if (pipetteType == PipetteType.Paper)
            {

                
                Debug.Log("otherFillName:" + otherFillName + ":: " + other.gameObject.name);
                if (other.GetComponent<MaterialData>() != null && inHand && !isFill && otherFillName == other.gameObject.name)
                {
                    if (other.GetComponent<MaterialData>().materialType == materialType)
                    {
                        isFill = true;
                        fillSlider.DOFillAmount(1f, 0.5f);

                        PlaySound(buretteSounds.fill);
                    }
                    return;
                }
                else
                {
                    PaperTest Paper = other.GetComponent<PaperTest>();
                    // The step order is only enforced when ExpType, cast to int, is 0.
                    if (Paper != null && isFill && inHand && (int)SettingsManager.instance.ExpType == 0 && Paper.currentRuleIndex < Paper.mterialRules.Count)
                    {
                        if (!Paper.IsTrueStep())
                        {
                            return;
                        }
                    }
                    // Unlike Pipe mode, a Paper drop always empties the dropper fully and always
                    // shows the drop effect.
                    if (Paper != null && isFill && inHand && otherEmptyName == other.gameObject.name && Paper.CheckAccesMaterial(materialType))
                    {


                        effectDropWater.SetActive(true);
                        Paper.IncreaseFill();
                        Paper.materialsInside.Add(materialType);
                        filled = 0f;
                        isFill = false;


                        fillSlider.DOFillAmount(0f, 0.1f);

                        PlaySound(buretteSounds.empty);
                    }
                }
            }
            wait = false;
        }

        bool wait;
        IEnumerator StopWait()
        {
            yield return new WaitForSeconds(0.5f);
            wait = true;
        }
        IEnumerator FillAndEmptyCoroutine(Collider col)
        {
            yield return new WaitUntil(() => wait);
            FillAndEmpty(col);
        }
        void SetMuteValue()
        {
            if (audioSource)
            {
                audioSource.mute = SettingsManager.instance.Sfx;
            }
        }
        public void PlaySound(AudioClip clip)
        {
            audioSource.Stop();
            audioSource.PlayOneShot(clip);
        }
        /// <summary>
        /// Fills directly without contact, to slider level 1 and without raising onFill.
        /// </summary>
        public void Fill()
        {
            filled = 0.7f;
            isFill = true;

            fillSlider.DOFillAmount(1, 0.5f);
            PlaySound(buretteSounds.fill);
        }
        /// <summary>
        /// Reverses the freeze set after a Pipe drop.
        /// </summary>
        void EndFill()
        {
            drag.blockDrag = false;
            repostion.enabled = true;
            rotate.enabled = true;
        }
    }
}
