/*
 * Simulates a pipette that, while held, fills from a source with a matching material and empties
 * into a beaker, showing the liquid with a blend shape. A trigger contact starts a short wait and
 * then runs FillAndEmpty, which sets shouldIncrease or shouldDecrease. Update then moves
 * currentFill toward pippetSize or 0 at fillingSpeed per second. SFX mute follows SettingsManager
 * through OnChangeSfx, which Start subscribes to and OnDestroy leaves.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Template;
using UnityEngine;
using UnityEngine.Events;

namespace Pippet
{
    public class SimplePippet : MonoBehaviour
    {
        [Header("Inspector Values")]
        public PipetteType pipetteType;
        public SkinnedMeshRenderer fillSolotion;
        /// <summary>
        /// Blend shape on fillSolotion that shows the liquid level, driven within 0 to 100.
        /// </summary>
        public int indexBlend = 9;
        public float fillAmountPipe = 0.03f;
        public string otherFillName;
        public string otherEmptyName;
        public float fillPipetteAmount = 1;
        public string materialType;
        public Color color;
        public BuretteSounds buretteSounds;
        public bool fillWhenPickUp;
        public bool stayFillWhenDrop;
        public bool shouldActiveDrops = true;
        public float dropPipetteAmount;
        public ParticleSystem effectDropWater;
        public float fillingSpeed = 5;
        /// <summary>
        /// Level at which filling stops, in the same 0–100 weight units as currentFill.
        /// </summary>
        public float pippetSize;
        public UnityEvent fill;
        public UnityEvent empty;
        public UnityEvent pickUp;
        public UnityEvent dropp;
        [SerializeField] private AudioSource audioSource;
        private float lateTime = 0.01f;
        [Header("on Play Values")]
        public float filled;
        public bool isFill;
        public bool inHand;
        public float fillAmount, emptyAmount;
        public float fillAmopuntMM;
        public float emptyAmopuntMM;
        bool wait;
        private float currentFill;
        private bool shouldIncrease;
        private bool shouldDecrease;
        private bool ShouldDrop;
        private float timeSpawn;
        /// <summary>
        /// Sets mute at once when both the source and the settings manager exist; Start subscribes
        /// to later changes.
        /// </summary>
        private void OnEnable()
        {
            if (audioSource && SettingsManager.instance)
            {
                SetMuteValue();
            }
        }
        private void Awake()
        {
            // Replaces any source assigned in the inspector with the one on this object, which can
            // be null.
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
        private void Update()
        {
            // If both flags are set, neither branch runs. With fillingSpeed 5 and pippetSize 20,
            // filling from 0 takes about 4 seconds. The clamp keeps the weight within 0–100
            // whatever pippetSize is.
            if (shouldIncrease && !shouldDecrease)
            {
                currentFill += fillingSpeed * Time.deltaTime;
                currentFill = Mathf.Clamp(currentFill, 0, 100);
                fillSolotion.SetBlendShapeWeight(indexBlend, currentFill);
                if (currentFill >= pippetSize)
                {
                    shouldIncrease = false;
                }
            }
            else if (shouldDecrease && !shouldIncrease)
            {
                currentFill -= fillingSpeed * Time.deltaTime;
                currentFill = Mathf.Clamp(currentFill, 0, 100);
                fillSolotion.SetBlendShapeWeight(indexBlend, currentFill);
                if (currentFill <= 0)
                {
                    shouldDecrease = false;
                }
            }
        }
        /// <summary>
        /// Starts empty; the subscription here pairs with the removal in OnDestroy.
        /// </summary>
        private void InitStart()
        {
            filled = 0;
            fillSolotion.SetBlendShapeWeight(indexBlend, filled);
            isFill = false;
            wait = false;
            SettingsManager.OnChangeSfx += SetMuteValue;
        }
        /// <summary>
        /// Only contacts while held count. Each new contact stops the earlier coroutines and
        /// restarts the 0.05 second wait, so of several quick contacts only the last is processed.
        /// </summary>
        private void OnTriggerEnter(Collider other)
        {
            if (inHand)
            {
                if (InteractionTools.instance)
                {
                    InteractionTools.instance.ActiveAll();
                }
                wait = false;
                StopAllCoroutines();
                StartCoroutine(StopWait());
                StartCoroutine(FillAndEmptyCoroutine(other));
            }
        }
        /// <summary>
        /// The fill branch runs only when the contact has MaterialInfo and the pipette is held and
        /// empty. Any other contact is tried as an emptying target, which must be an
        /// EmptyPippetObject that accepts this material while the pipette is held and full.
        /// </summary>
        void FillAndEmpty(Collider other)
        {
            // Fill
            if (other.GetComponent<MaterialInfo>() != null && inHand && !isFill)
            {
                if (other.GetComponent<MaterialInfo>().materialType == materialType)
                {
                    fill.Invoke();
                    isFill = true;
                    shouldIncrease = true;
                    shouldDecrease = false;
                    PlaySound(buretteSounds.fill);
                }
            }
            // empty
            else if (other.GetComponent<EmptyPippetObject>() != null)
            {
                var empytBeaker = other.GetComponent<EmptyPippetObject>();
                if (empytBeaker != null && isFill && inHand && empytBeaker.CheckAccesMaterial(materialType))
                {
                    if (InteractionTools.instance)
                    {
                        InteractionTools.instance.ActiveAll();
                    }
                    empty.Invoke();
                    if (shouldActiveDrops)
                        effectDropWater.Play(shouldActiveDrops);
                    // Adds the fixed fillAmountPipe to the beaker and records the material before
                    // ColorFill runs, so the colour is worked out from the updated list.
                    empytBeaker.IncreaseFill(fillAmountPipe);
                    empytBeaker.materialsInside.Add(materialType);
                    shouldDecrease = true;
                    shouldIncrease = false;
                    isFill = false;
                    empytBeaker.ColorFill();
                    PlaySound(buretteSounds.empty);
                }
            }
        }
        IEnumerator StopWait()
        {
            yield return new WaitForSeconds(0.05f);
            wait = true;
        }
        /// <summary>
        /// Waits until StopWait sets the flag, so the check runs at least 0.05 seconds of scaled
        /// time after the contact.
        /// </summary>
        IEnumerator FillAndEmptyCoroutine(Collider col)
        {
            yield return new WaitUntil(() => wait);
            FillAndEmpty(col);
        }
        /// <summary>
        /// Mutes whenever SettingsManager's Sfx flag is true.
        /// </summary>
        void SetMuteValue()
        {
            audioSource.mute = SettingsManager.instance.Sfx;
        }
        /// <summary>
        /// Stopping first cuts off any clip this source is still playing before the new one-shot
        /// starts.
        /// </summary>
        public void PlaySound(AudioClip clip)
        {
            audioSource.Stop();
            audioSource.PlayOneShot(clip);
        }
        /// <summary>
        /// Fills without a trigger contact. filled becomes 0.7, but the shown level comes from
        /// currentFill through Update.
        /// </summary>
        public void Fill()
        {
            filled = 0.7f;
            isFill = true;
            shouldIncrease = true;
            shouldDecrease = false;
            PlaySound(buretteSounds.fill);
        }
        /// <summary>
        /// Does nothing when stayFillWhenDrop is set. Otherwise it snaps the shown level to 0 at
        /// once and clears isFill and inHand.
        /// </summary>
        public void Empty()
        {
            if (!stayFillWhenDrop)
            {
                filled = 0;
                isFill = false;
                inHand = false;
                shouldDecrease = true;
                currentFill = 0;
                fillSolotion.SetBlendShapeWeight(indexBlend, currentFill);

            }
        }
        /// <summary>
        /// Only raises pickUp; nothing in this class sets inHand to true.
        /// </summary>
        public void PickUP()
        {
            pickUp.Invoke();
        }
        /// <summary>
        /// Raises dropp before clearing inHand, so listeners still see the pipette as held.
        /// </summary>
        public void Dropp()
        {
            dropp.Invoke();
            inHand = false;
        }
        public enum PipetteType
        {
            Pipe,
            Beaker,
            Paper,
        }

        [Serializable]
        public class BuretteSounds
        {
            public AudioClip pickUP;
            public AudioClip drop;
            public AudioClip fill;
            public AudioClip empty;
        }

    }

}
