/*
 * Drives a pipette through an ordered list of rules, with currentRuleIndex selecting the active
 * rule. A trigger entry from the object named otherTag calls Fill at once. After a 0.5 second wait
 * it runs FillAndEmpty, which either fills from a MaterialData source of the rule's material or
 * empties into a Pipe that accepts it. Emptying advances the rule index and starts drop spawning.
 * Update animates blend shape 9 up to the rule's fillAmount or down to 0, and spawns drops counted
 * by the rule just emptied.
 */
using System.Collections;
using System.Collections.Generic;
using Template;
using UnityEngine;
using UnityEngine.Events;
using DG.Tweening;

namespace DetectingItemsByFlame
{
    public class FillEmptyPipette : MonoBehaviour
    {
        /// <summary>
        /// Only the Pipe value is acted on in this class, as the empty target of a rule.
        /// </summary>
        public enum PipetteType
        {
            Pipe, Beaker, Paper
        }

        public enum FillType
        {
            OnEnter, MouseRightClick
        }

        [System.Serializable]
        public class PipetteSounds
        {
            public AudioClip pickUP, drop, fill, empty;
        }

        [System.Serializable]
        public class DropsRules
        {
            public int countDrops;
            public GameObject dropPrefab;
        }

        [System.Serializable]
        public class FillData
        {
            public float fillAmount;
            public float fillAmopuntMM;
        }

        [System.Serializable]
        public class PipetteRules
        {
            /// <summary>
            /// The rule's fillAmount is the blend-shape weight the fill animation stops at.
            /// emptyAmount and shouldGoNext are passed to the pipe, and completed is set once the
            /// rule has been emptied.
            /// </summary>
            public float instructionIndex;
            public MaterialsSolution.MaterialType materialType;
            public PipetteType pipetteFillType;
            public PipetteType pipetteEmptyType;

            public Color color;
            public float timeColoring;
            public float fillAmount, emptyAmount;
            public float fillAmopuntMM, emptyAmopuntMM;

            /// <summary>
            /// countDrops is decremented on the rule itself, so a rule's drops are spent only once
            /// for this pipette.
            /// </summary>
            public DropsRules dropsRules;
            public bool completed;
            public bool shouldGoNext;

            public UnityEvent onFill;
        }

        [Header("millimeter")]

        public float maxFill;
        public bool fillWhenPickUp;
        public SkinnedMeshRenderer fillSolotion;
        public PipetteRules[] pipetteRules;
        public float fullAmmountFill, fillingSpeed = 5f;
        /// <summary>
        /// With timeSpawn growing by 0.06 per second, the 0.01 threshold is passed after about 0.17
        /// seconds, so drops appear roughly that far apart.
        /// </summary>
        private float lateTime = 0.01f;
        public PipetteSounds pipetteSounds;
        public Transform pointDrop;

        [Header("on Play Values===========")]
        public bool isFill;
        /// <summary>
        /// Must be true for either transfer branch in FillAndEmpty; this class never sets it.
        /// </summary>
        public bool inHand;
        public float filled;
        public int currentRuleIndex;

        private AudioSource audioSource;
        private bool wait;
        private float currentFill;
        private bool shouldIncrease, shouldDecrease, ShouldDrop;
        private float timeSpawn;
        private DragGameObject dragGameObject;

        public string otherTag;

        private void Awake()
        {
            audioSource = GetComponent<AudioSource>();
            dragGameObject = GetComponent<DragGameObject>();
        }

        private void Start()
        {
            InitStart();
        }

        private void Update()
        {

            // The two flags are tested as exclusive, so setting both stops the animation. Example:
            // at fillingSpeed 5 and a fillAmount of 30, filling takes about 6 seconds and can
            // overshoot by one frame's step.
            if (shouldIncrease && !shouldDecrease)
            {
                currentFill += fillingSpeed * Time.deltaTime;
                fillSolotion.SetBlendShapeWeight(9, currentFill);
                if (currentFill >= CurrentRule(currentRuleIndex).fillAmount)
                {
                    shouldIncrease = false;
                }
            }
            else if (shouldDecrease && !shouldIncrease)
            {
                currentFill -= fillingSpeed * Time.deltaTime;
                fillSolotion.SetBlendShapeWeight(9, currentFill);
                if (currentFill <= 0)
                {
                    shouldDecrease = false;
                }
            }
            if (ShouldDrop)
            {
                timeSpawn += 0.06f * Time.deltaTime;
                // Uses currentRuleIndex - 1 because emptying advances the index before setting
                // ShouldDrop, so this is the rule just emptied. If its countDrops starts at 0,
                // nothing spawns and ShouldDrop stays set.
                if (CurrentRule(currentRuleIndex - 1).dropsRules.countDrops > 0 && timeSpawn > lateTime)
                {
                    Instantiate(CurrentRule(currentRuleIndex - 1).dropsRules.dropPrefab, pointDrop.position, pointDrop.rotation);
                    CurrentRule(currentRuleIndex - 1).dropsRules.countDrops--;
                    if (CurrentRule(currentRuleIndex - 1).dropsRules.countDrops == 0)
                    {
                        ShouldDrop = false;
                    }
                    timeSpawn = 0;
                }
            }
        }

        /// <summary>
        /// Removes the SettingsManager handler added in InitStart, so the static event stops
        /// calling this destroyed object.
        /// </summary>
        private void OnDestroy()
        {

            SettingsManager.OnChangeSfx -= SetMuteValue;
        }

        private void InitStart()
        {
            isFill = false;
            wait = false;
            // Reads the starting weight of blend shape 9 into filled.
            filled = fillSolotion.GetBlendShapeWeight(9);
            SettingsManager.OnChangeSfx += SetMuteValue;
        }

        private void SetMuteValue()
        {
            audioSource.mute = SettingsManager.instance.Sfx;
        }

        /// <summary>
        /// Neither overload checks bounds; callers rely on the currentRuleIndex &lt;
        /// pipetteRules.Length guard.
        /// </summary>
        private PipetteRules CurrentRule()
        {
            return pipetteRules[currentRuleIndex];
        }

        private PipetteRules CurrentRule(int index)
        {
            return pipetteRules[index];
        }

        private void OnTriggerEnter(Collider other)
        {

            // Once every rule has been used, further contacts are ignored.
            if (currentRuleIndex >= pipetteRules.Length)
            {
                return;
            }

            if (other.name.Equals(otherTag))
            {
                wait = false;
                // StopAllCoroutines cancels any pending wait from an earlier contact, so only the
                // latest collider is handled after the 0.5 second delay.
                StopAllCoroutines();
                StartCoroutine(StopWait());
                StartCoroutine(FillAndEmptyCoroutine(other));
                Fill();
            }

        }

        private void OnTriggerExit(Collider other)
        {
        }

        private void FillAndEmpty(Collider other)
        {
            // Filling from a source needs a MaterialData of the current rule's material, the
            // pipette in hand and empty. A different material returns without filling.
            if (other.GetComponent<MaterialData>() != null && inHand && !isFill)
            {
                if (other.GetComponent<MaterialData>().materialType == CurrentRule().materialType)
                {
                    isFill = true;
                    shouldIncrease = true;
                    shouldDecrease = false;
                    fillSolotion.material.DOColor(CurrentRule().color, CurrentRule().timeColoring);
                    PlaySound(pipetteSounds.fill);
                }
                return;
            }
            else if (CurrentRule().pipetteEmptyType == PipetteType.Pipe)
            {

                Pipe pipe = other.GetComponent<Pipe>();
                // A pipe that still has rules but is not on its matching step rejects the pipette,
                // which keeps its contents.
                if (pipe != null && isFill == true && inHand == true && pipe.currentRuleIndex < pipe.mterialRules.Count && pipe.IsTrueStep() == false)
                {
                    return;
                }
                if (pipe != null && isFill == true && inHand == true )
                {
                    if (pipe.CheckAccesMaterial(CurrentRule().materialType))
                    {
                        // Every CurrentRule() read here happens before currentRuleIndex++, so all
                        // of them refer to the rule being emptied; moving the increment earlier
                        // would read the next rule.
                        pipe.IncreaseFill(CurrentRule().emptyAmount, CurrentRule().shouldGoNext, transform);
                        pipe.materialsInside.Add(CurrentRule().materialType);
                        shouldDecrease = true;
                        shouldIncrease = false;
                        isFill = false;
                        pipe.ColorFill();
                        CurrentRule().completed = true;
                        currentRuleIndex++;
                        ShouldDrop = true;
                    }
                }
            }

            wait = false;
        }

        IEnumerator StopWait()
        {
            yield return new WaitForSeconds(.5f);
            wait = true;
        }

        IEnumerator FillAndEmptyCoroutine(Collider col)
        {
            // Waits until StopWait sets wait, 0.5 seconds after the contact.
            yield return new WaitUntil(() => wait);
            FillAndEmpty(col);
        }

        /// <summary>
        /// Starts filling only when empty. It sets filled to 0.7, tweens the liquid to the rule's
        /// color and invokes the rule's onFill.
        /// </summary>
        public void Fill()
        {

            if (isFill == false)
            {
                filled = 0.7f;
                isFill = true;
                shouldIncrease = true;
                shouldDecrease = false;
                PlaySound(pipetteSounds.fill);
                fillSolotion.material.DOColor(CurrentRule().color, CurrentRule().timeColoring);
                CurrentRule().onFill.Invoke();
            }
        }

        public void Empty()
        {
            // The same guard as the trigger, because CurrentRule would fail past the last rule.
            if (currentRuleIndex >= pipetteRules.Length)
            {
                return;
            }
            if (isFill)
            {
                filled = 0f;
                isFill = false;
                shouldDecrease = true;
                // The blend is snapped to 0 at once, so the drain started through shouldDecrease
                // ends on the next Update.
                currentFill = 0;
                fillSolotion.SetBlendShapeWeight(9, currentFill);
            }
        }

        public void EmptySound()
        {
            PlaySound(pipetteSounds.empty);
        }

        public void PlaySound(AudioClip clip)
        {
            // Stops the source before PlayOneShot, so each call starts its clip from the
            // beginning.
            audioSource.Stop();
            audioSource.PlayOneShot(clip);
        }
    }
}
