/*
 * Drives a multi-step pipette that walks through pipetteRules in order. For each rule it fills
 * from a MaterialData source of that rule's material, then empties into a Pipe that accepts it,
 * then advances to the next rule and spawns the emptied rule's drops. While held (inHand, set by
 * InputPipette), each trigger contact cancels pending work and is handled half a second later
 * through the wait flag. Update animates blend shape 9 of fillSolotion toward the current rule's
 * fillAmount or back to zero. Fill and Empty act directly, but only when the current rule's
 * instructionIndex matches ListInstructionsManager's current step.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;

namespace Template
{
    public class FillEmptyPipette : MonoBehaviour
    {
        [Header("millimeter")] public float maxFill;

        public bool fillWhenPickUp;

        public SkinnedMeshRenderer fillSolotion;

        public PipetteRules[] pipetteRules;

        public float fullAmmountFill;

        public PipetteSounds pipetteSounds;

        public Transform pointDrop;

        /// <summary>
        /// When set, a successful empty into a pipe blocks dragging and disables repositioning and
        /// rotation for 0.8 seconds, until EndFill restores them.
        /// </summary>
        public bool freezOnEmpty;

        [Header("on Play Values===========")] public bool isFill;
        public bool inHand;
        public float filled;
        /// <summary>
        /// Position in pipetteRules, advanced once per successful empty; once it reaches the array
        /// length, FillAndEmpty, Fill and Empty all return without acting.
        /// </summary>
        public int currentRuleIndex;
        private AudioSource audioSource;
        /// <summary>
        /// Gate for FillAndEmptyCoroutine: it is cleared on each trigger contact and set by
        /// StopWait after the delay.
        /// </summary>
        private bool wait;
        private float currentFill;
        /// <summary>
        /// Update's branches each require exactly one of shouldIncrease and shouldDecrease, so with
        /// both set the level does not move.
        /// </summary>
        private bool shouldIncrease;
        private bool shouldDecrease;
        /// <summary>
        /// Set after an empty; Update then spawns the drops of the rule just emptied.
        /// </summary>
        private bool ShouldDrop;
        private float timeSpawn;
        private DragGameObject drag;
        private RepostionObject repostion;
        private RotateWhenDrag rotate;

        public float fillingSpeed = 5;
        /// <summary>
        /// Threshold for timeSpawn between drops; since timeSpawn gains 0.06 per second, a drop
        /// spawns about every 0.17 seconds.
        /// </summary>
        private float lateTime = .01f;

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


        void Update()
        {
            // Example: with fillingSpeed 5 and a rule fillAmount of 20, the weight rises from 0 to
            // 20 in about four seconds; it stops on the first frame at or above the target, so it
            // can pass it by one frame's step.
            if (shouldIncrease == true && shouldDecrease == false)
            {
                currentFill += fillingSpeed * Time.deltaTime;


                fillSolotion.SetBlendShapeWeight(9, currentFill);
                if (currentFill >= CurrentRule(currentRuleIndex).fillAmount)
                {
                    shouldIncrease = false;
                }
            }
            else if (shouldDecrease == true && shouldIncrease == false)
            {
                // Draining always runs down to zero, whatever the rule's emptyAmount.
                currentFill -= fillingSpeed * Time.deltaTime;


                fillSolotion.SetBlendShapeWeight(9, currentFill);
                if (currentFill <= 0)
                {
                    shouldDecrease = false;
                }
            }

            // Drops come from the rule at currentRuleIndex - 1 because FillAndEmpty advances the
            // index before setting ShouldDrop. countDrops is decremented on the rule object
            // itself, so a rule's drops are spent only once.
            if (ShouldDrop)
            {
                timeSpawn += 0.06f * Time.deltaTime;
                if (CurrentRule(currentRuleIndex - 1).dropsRules.countDrops > 0 && timeSpawn > lateTime)
                {
                    Instantiate(CurrentRule(currentRuleIndex - 1).dropsRules.dropPrefab, pointDrop.position,
                        pointDrop.rotation);
                    CurrentRule(currentRuleIndex - 1).dropsRules.countDrops -= 1;
                    if (CurrentRule(currentRuleIndex - 1).dropsRules.countDrops == 0)
                    {
                        ShouldDrop = false;
                    }

                    timeSpawn = 0;
                }
            }
        }

        private void OnDestroy()
        {
            SettingsManager.OnChangeSfx -= SetMuteValue;
        }

        private void InitStart()
        {
            isFill = false;
            wait = false;
            filled = fillSolotion.GetBlendShapeWeight(9);
            // Mute is only updated when OnChangeSfx fires; OnDestroy removes this subscription.
            SettingsManager.OnChangeSfx += SetMuteValue;
        }

        void SetMuteValue()
        {
            audioSource.mute = SettingsManager.instance.Sfx;
        }

        PipetteRules CurrentRule()
        {
            return pipetteRules[currentRuleIndex];
        }


        PipetteRules CurrentRule(int index)
        {
            return pipetteRules[index];
        }

        /// <summary>
        /// Only a held pipette reacts. StopAllCoroutines cancels any contact still waiting, so only
        /// the latest collider is processed; the freeze set by Invoke is not a coroutine and is
        /// unaffected.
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

        void FillAndEmpty(Collider other)
        {
            if (currentRuleIndex >= pipetteRules.Length)
            {
                return;
            }

            // A MaterialData source only ever fills: this branch returns whether or not the
            // material matches, so such a collider never reaches the pipe branch.
            if (other.GetComponent<MaterialData>() != null && inHand && !isFill)
            {
                if (other.GetComponent<MaterialData>().materialType == CurrentRule().materialType)
                {
                    isFill = true;
                    shouldIncrease = true;
                    // DOColor tweens the solution's material colour to the rule colour over
                    // timeColoring seconds while Update raises the level.
                    fillSolotion.material.DOColor(CurrentRule().color, CurrentRule().timeColoring);
                    PlaySound(pipetteSounds.fill);
                }

                return;
            }
            else if (CurrentRule().pipetteEmptyType == PipetteType.Pipe)
            {
                var p = other.GetComponent<Pipe>();
                // The pipe still has rules left but its current rule belongs to another
                // instruction step, so the pour is refused.
                if (p != null && isFill && inHand && (p.currentRuleIndex < p.mterialRules.Count) &&
                    (p.IsTrueStep() == (false)))
                {
                    return;
                }
                else if (p != null && isFill && inHand && p.CheckAccesMaterial(CurrentRule().materialType))
                {
                    // Order matters here. IncreaseFill advances the pipe's rule index, and the
                    // material is added before ColorFill, because ColorFill reads both counters
                    // minus one to pick the mix colour and its duration.
                    p.IncreaseFill(CurrentRule().emptyAmount, CurrentRule().shouldGoNext, transform);
                    p.materialsInside.Add(CurrentRule().materialType);
                    shouldDecrease = true;
                    isFill = false;
                    p.ColorFill();
                    PlaySound(pipetteSounds.empty);
                    // The emptied rule is marked before currentRuleIndex moves on, and the
                    // increment comes before ShouldDrop so Update finds this rule at index - 1.
                    CurrentRule().completed = true;
                    if (freezOnEmpty == true)
                    {
                        drag.blockDrag = true;
                        repostion.enabled = false;
                        rotate.enabled = false;
                        // EndFill is invoked by name, so renaming it breaks the unfreeze.
                        Invoke("EndFill", 0.8f);
                    }

                    currentRuleIndex++;
                    ShouldDrop = true;
                }
            }

            wait = false;
        }


        /// <summary>
        /// Half-second delay before a trigger contact is handled.
        /// </summary>
        IEnumerator StopWait()
        {
            yield return new WaitForSeconds(.5f);
            wait = true;
        }

        IEnumerator FillAndEmptyCoroutine(Collider col)
        {
            yield return new WaitUntil(() => wait);
            FillAndEmpty(col);
        }

        /// <summary>
        /// Direct fill, called by InputPipette on pick-up when fillWhenPickUp is set. It is refused
        /// while already full, after the last rule, or when the current rule's instructionIndex
        /// differs from the instruction manager's current step.
        /// </summary>
        public void Fill()
        {
            if (isFill)
            {
                return;
            }

            if (currentRuleIndex >= pipetteRules.Length)
            {
                return;
            }

            if (CurrentRule(currentRuleIndex).instructionIndex == ListInstructionsManager.instance.currentIndex)
            {
                filled = .7f;
                isFill = true;
                shouldIncrease = true;
                // Clearing shouldDecrease lets Update's increase branch run even if a drain was
                // still in progress.
                shouldDecrease = false;
                {
                    PlaySound(pipetteSounds.fill);
                    fillSolotion.material.DOColor(CurrentRule().color, CurrentRule().timeColoring);
                }
            }
        }


        /// <summary>
        /// Under the same step check, drops the level to zero at once instead of animating it. It
        /// also clears inHand, so trigger contacts are ignored until the pipette is picked up
        /// again; the rule index is not advanced.
        /// </summary>
        public void Empty()
        {
            if (currentRuleIndex >= pipetteRules.Length)
            {
                return;
            }

            if (CurrentRule(currentRuleIndex).instructionIndex == ListInstructionsManager.instance.currentIndex)
            {
                filled = 0;
                isFill = false;
                inHand = false;
                shouldDecrease = true;
                PlaySound(pipetteSounds.empty);
                currentFill = 0;
                fillSolotion.SetBlendShapeWeight(9, currentFill);
            }
        }

        public void PlaySound(AudioClip clip)
        {
            audioSource.Stop();
            audioSource.PlayOneShot(clip);
        }


        private void EndFill()
        {
            drag.blockDrag = false;
            repostion.enabled = true;
            rotate.enabled = true;
        }

        #region sub classes

        [System.Serializable]
        public class PipetteSounds
        {
            public AudioClip pickUP;
            public AudioClip drop;
            public AudioClip fill;
            public AudioClip empty;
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


        /// <summary>
        /// One step of the pipette: the material it draws, its target blend weight fillAmount, the
        /// emptyAmount handed to the pipe, the colour and tint time, and the drops spawned after
        /// emptying. completed is set at runtime when the rule is emptied.
        /// </summary>
        [System.Serializable]
        public class PipetteRules
        {
            public float instructionIndex;
            public MaterialsSolution.MaterialType materialType;
            public PipetteType pipetteFillType;
            public PipetteType pipetteEmptyType;
            public Color color;
            public float timeColoring;
            public float fillAmount;
            public float emptyAmount;
            public float fillAmopuntMM;
            public float emptyAmopuntMM;
            public DropsRules dropsRules;
            public bool completed;
            public bool shouldGoNext;
        }

        #endregion

        #region enums

        public enum FillType
        {
            OnEnter = 0,
            MouseRightClick = 1


        }

        public enum PipetteType
        {
            Pipe = 0,
            Beaker = 1,
            Paper = 2
        }

        #endregion
    }
}
