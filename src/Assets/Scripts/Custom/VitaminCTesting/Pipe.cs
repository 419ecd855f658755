/*
 * Tube that receives materials from pipettes according to an ordered list of MaterialRules. A
 * pipette first asks CheckAccesMaterial, which checks the material expected at the position given
 * by the count of materialsInside. It then calls IncreaseFill, which raises the target blend
 * weight, notifies EventsManager of the rule's step, updates the drop counter text, snaps the
 * pipette to pointEmpty, fires the rule's onFill and advances currentRuleIndex. After adding the
 * material to materialsInside, the caller calls ColorFill. Update animates the level and any
 * residue, and each EventsManager.colorPipe event applies the next colour in colorAfterHeat.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using Liquid;
using Image = UnityEngine.UI.Image;

namespace Template
{
    [System.Serializable]
    public class MaterialRules
    {

        /// <summary>
        /// Material expected at this position in the sequence, checked by CheckAccesMaterial.
        /// </summary>
        public MaterialsSolution.MaterialType materialsPipe;
        public Color mixColor;
        public bool shouldNotice;
        public bool completed;

        public float durationChangeColor = 10f;
        public bool isDropsFill;
        public int remainingDrops;
        public Color[] mixColorDrops;
        public int colorDropIndex;
        public UnityEngine.UI.Image residueSlider;

        /// <summary>
        /// When set, the three-argument IncreaseFill adopts this renderer as fillSolotionResidue
        /// and grows its blend shape up to weight 8.
        /// </summary>
        public SkinnedMeshRenderer residue;
        /// <summary>
        /// Compared with the instruction manager's current index in IsTrueStep and passed to
        /// EventNextStepOrder.
        /// </summary>
        public int indexStep;
        /// <summary>
        /// Added to countDrops when this rule is applied.
        /// </summary>
        public int currentCountDrop = 1;

        public UnityEvent onFill;
    }

    public class Pipe : MonoBehaviour
    {
        [Header("Inspector Values")]
        public Image fillSlider;
        public SkinnedMeshRenderer fillSolotion;
        public bool useLiquid;
        public LiquidManager liquidManager;

        /// <summary>
        /// Shown in countText, with a "+" appended when the last rule is applied.
        /// </summary>
        public int countDrops = 1;
        public float fillingSpeed = 5;
        public int indexBlend = 9;
        /// <summary>
        /// Selects DOMove or DOLocalMove when snapping the pipette to pointEmpty.
        /// </summary>
        public Space spacePostionEmpty;
        public Transform pointEmpty;
        public Text countText;
        /// <summary>
        /// Index into PipesManager.pipesDatas, used by RePostionPipe.
        /// </summary>
        public int index;
        public List<MaterialRules> mterialRules;

        [Header("on Play Values")]
        public int currentRuleIndex;
        public List<MaterialsSolution.MaterialType> materialsInside;

        /// <summary>
        /// Target blend weight: it starts at the renderer's weight and grows by each amount passed
        /// to IncreaseFill.
        /// </summary>
        public float fullAmmountFill;

        /// <summary>
        /// Paired with durationChangeColor by index, so durationChangeColor must be at least as
        /// long.
        /// </summary>
        public Color[] colorAfterHeat;
        public float[] durationChangeColor;
        int indexcolorHeat = 0;

        public bool interActable = true;


        bool shouldIncrease = false;
        bool shouldIncreaseResidue = false;
        float maxDropFill;
        float currentFill;
        float currentFillResidue;

        public SkinnedMeshRenderer fillSolotionResidue;
        private void Start()
        {
            fullAmmountFill = fillSolotion.GetBlendShapeWeight(9);
            currentFill = fillSolotion.GetBlendShapeWeight(9);
            if (countText)
            {
                countText.text = countDrops.ToString();
            }

        }


        private void OnEnable()
        {
            EventsManager.colorPipe += SetColorAfterHeat;
        }
        private void OnDisable()
        {
            EventsManager.colorPipe -= SetColorAfterHeat;
        }

         void Update()
        {
            // Example: from weight 10, IncreaseFill(5) sets the target to 15, and with
            // fillingSpeed 5 the level reaches it in about a second. A second call mid-animation
            // extends the target without resetting currentFill.
            if (shouldIncrease == true)
            {
                currentFill += fillingSpeed * Time.deltaTime;
                
                
                fillSolotion.SetBlendShapeWeight(indexBlend, currentFill);
                if (currentFill >= fullAmmountFill)
                {
                    shouldIncrease = false;
                }
            }

            // Residue grows at 1.5 per second up to 8, about 5.3 seconds from zero.
            if (shouldIncreaseResidue == true)
            {
                currentFillResidue += 1.5f * Time.deltaTime;
                
                
                fillSolotionResidue.SetBlendShapeWeight(indexBlend, currentFillResidue);
                if (currentFillResidue >= 8)
                {
                    shouldIncreaseResidue = false;
                }
            }
        }

        

        /// <summary>
        /// Expects currentRuleIndex within mterialRules; each call consumes one rule.
        /// </summary>
        public void IncreaseFill(float ammount, bool shouldGoNext, Transform pippet)
        {
            fullAmmountFill += ammount;
            shouldIncrease = true;

            if (useLiquid)
            {
                liquidManager.Increase(fullAmmountFill);
            }

            mterialRules[currentRuleIndex].completed = true;
            // shouldGoNext adds an unindexed step advance before the step-specific one.
            if (shouldGoNext && EventsManager.instance)
            {
                EventsManager.instance.EventNextStepOrder();
            }

            if (EventsManager.instance)
            {
                EventsManager.instance.EventNextStepOrder(mterialRules[currentRuleIndex].indexStep);
            }

            if(mterialRules[currentRuleIndex].residue != null)
            {
                fillSolotionResidue = mterialRules[currentRuleIndex].residue;
                shouldIncreaseResidue = true;
            }
                countDrops += mterialRules[currentRuleIndex].currentCountDrop;

            if (countText)
            {
                // Example: with countDrops starting at 1 and currentCountDrop 1 on each of three
                // rules, the text reads 2, then 3, then 4+.
                if(currentRuleIndex == mterialRules.Count - 1)
                {
                    countText.text = countDrops.ToString() + "+";
                    
                }
                else
                {
                    countText.text = countDrops.ToString();
                }
            }

            switch (spacePostionEmpty)
            {
                case Space.World:
                    pippet.DOMove(pointEmpty.position, 0.01f);
                    break;
                case Space.Self:
                    pippet.DOLocalMove(pointEmpty.position, 0.01f);
                    break;
            }

            // onFill fires before the index advances, so listeners that read currentRuleIndex
            // still see the rule just applied.
            mterialRules[currentRuleIndex].onFill.Invoke();
            currentRuleIndex += 1;


        }

        /// <summary>
        /// Same as the overload above, without shouldGoNext or residue handling, and onFill fires
        /// before the snap.
        /// </summary>
        public void IncreaseFill(float ammount, Transform pippet)
        {
            fullAmmountFill += ammount;
            shouldIncrease = true;
            if (useLiquid)
            {
                liquidManager.Increase(fullAmmountFill);
            }
            mterialRules[currentRuleIndex].completed = true;

            if (EventsManager.instance)
            {
                EventsManager.instance.EventNextStepOrder(mterialRules[currentRuleIndex].indexStep);
            }


                countDrops += mterialRules[currentRuleIndex].currentCountDrop;

            if (countText)
            {
                if (currentRuleIndex == mterialRules.Count - 1)
                {
                    countText.text = countDrops.ToString() + "+";
                }
                else
                {
                    countText.text = countDrops.ToString();
                }
            }

            mterialRules[currentRuleIndex].onFill.Invoke();

            switch (spacePostionEmpty)
            {
                case Space.World:
                    pippet.DOMove(pointEmpty.position, 0.01f);
                    break;
                case Space.Self:
                    pippet.DOLocalMove(pointEmpty.position, 0.01f);
                    break;
            }

            currentRuleIndex += 1;


        }

        /// <summary>
        /// Must run after IncreaseFill and after the material is added. The colour comes from
        /// materialsInside.Count - 1 and the duration from currentRuleIndex - 1; after the first
        /// pour both point to rule 0.
        /// </summary>
        public void ColorFill()
        {
            if (materialsInside.Count > mterialRules.Count)
            {
                return;
            }

            SetColor(mterialRules[materialsInside.Count  -1].mixColor, mterialRules[currentRuleIndex-1].durationChangeColor);

        }

        /// <summary>
        /// Uses the duration of the rule not yet applied.
        /// </summary>
        public void ColorFill(Color c)
        {
            SetColor(c,mterialRules[currentRuleIndex].durationChangeColor);
        }

        #region property methods
        public bool CheckAccesMaterial(MaterialsSolution.MaterialType material)
        {
            if (materialsInside.Count >= mterialRules.Count)
            {
                return false;
            }
            if (material == mterialRules[materialsInside.Count].materialsPipe)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public bool IsInTruePlace(MaterialsSolution.MaterialType material)
        {
            if (materialsInside.Count > mterialRules.Count)
            {
                return false;
            }
            if (material == mterialRules[materialsInside.Count - 1].materialsPipe)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion


        public bool IsTrueStep()
        {
            if (mterialRules[currentRuleIndex].indexStep == ListInstructionsManager.instance.currentIndex)
            {
                return true;
            }

            return false;

        }

        private void SetColor(Color c,float time)
        {
            fillSolotion.material.DOColor(c, time);   
            if (useLiquid)
            {
                liquidManager.Coloring(c, time);
            }
        }

        /// <summary>
        /// Each colorPipe event consumes one entry; past the end of the array it only logs an
        /// error.
        /// </summary>
        private void SetColorAfterHeat()
        {

            if(indexcolorHeat < colorAfterHeat.Length)
            {
                SetColor(colorAfterHeat[indexcolorHeat], durationChangeColor[indexcolorHeat]);
                if (useLiquid)
                {
                    liquidManager.Coloring(colorAfterHeat[indexcolorHeat], durationChangeColor[indexcolorHeat]);
                }
                indexcolorHeat++;
            }
            else
            {
                Debug.LogError("Out Of Bound:"+ gameObject.name);
            }
            
        }
    }
}
