/*
 * Tracks additions to a beaker as an ordered recipe. mterialRules lists the expected material for
 * each drop, materialsInside records what was actually added, and currentRuleIndex advances once
 * per fill. A pipette calls CheckAccesMaterial first, then IncreaseFill, then appends to
 * materialsInside, then calls ColorFill, so the chosen colour comes from the rule matching the
 * newest material. Each fill raises the blend-shape level and updates the slider and the liquid.
 * It may also complete a step or unlock a drag.
 */
using System.Collections.Generic;
using Template;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using Liquid;
using static Template.MaterialsSolution;

namespace Salt
{
    public class Beaker : MonoBehaviour
    {
        /// <summary>
        /// One entry per expected drop, in order: index n describes the n-th material to add and
        /// what happens when it arrives.
        /// </summary>
        [System.Serializable]
        public class MaterialRules
        {
            public MaterialType materialsPipe;
            public Color mixColor;
            public bool shouldNotice;
            public bool completed;
            public int indexStep;
            public bool shouldGoNextInstruction;
            public GameObject activeObjects;
            public bool activeDrag;
            public int countDrop = 1;
            public DragGameObject drag;
            public float durationChangeColor = 10f;
            public UnityEvent onEmpty;
        }

        [Header("Inspector Values")]
        public Image fillSlider;
        public LiquidContainer liquidContainer;
        public SkinnedMeshRenderer solotion;
        public GameObject liquidObj;
        public int index;
        public List<MaterialRules> mterialRules;
        [Header("on Play Values")]
        public int currentRuleIndex;
        public List<MaterialType> materialsInside;
        public float ammountFill;
        public float blendvalue;
        Color toColor;
        [HideInInspector]
        public bool interActable = true;
        /// <summary>
        /// Starts at 1 and grows by each accepted rule's countDrop.
        /// </summary>
        public int countDrops = 1;
        Color lerpedColor = Color.white;
        void Start()
        {
            
            // Caches the starting colour and blend weight so IncreaseFill builds on the mesh's
            // initial shape rather than on zero.
            toColor = liquidContainer.LiquidColor;
            blendvalue = solotion.GetBlendShapeWeight(0);
        }
        public void IncreaseFill(float ammount)
        {
            ammountFill += ammount;
            // Each fill raises blend shape 0 by a fixed 10 whatever the amount: starting at 0,
            // three fills give 30.
            blendvalue += 10;
            solotion.SetBlendShapeWeight(0, blendvalue);

            // There is no bounds check here. CheckAccesMaterial rejects a drop once
            // materialsInside.Count reaches mterialRules.Count, and that keeps this index in range
            // while the two counts advance together.
            if(mterialRules[currentRuleIndex].activeObjects)
                mterialRules[currentRuleIndex].activeObjects.SetActive(true);
            fillSlider.DOFillAmount(ammountFill, 0.05f);
            // Receives the running total: with fillAmountPipe at 0.03, three drops give 0.09.
            liquidContainer.FillAmountPercent = (ammountFill);
            mterialRules[currentRuleIndex].completed = true;
            if (mterialRules[currentRuleIndex].shouldGoNextInstruction)
            {
                StepsOrderManager.instance.SetStepCompleted();
            }
            countDrops += mterialRules[currentRuleIndex].countDrop;
            if (mterialRules[currentRuleIndex].activeDrag)
            {
                mterialRules[currentRuleIndex].drag.blockDrag = false;
            }
            mterialRules[currentRuleIndex].onEmpty.Invoke();
            // Advancing last means every effect above applies to the rule that accepted this drop.
            currentRuleIndex++;
        }
        public void ColorFill()
        {
            if (materialsInside.Count > mterialRules.Count) return;
            // Reads the rule for the newest material, so this must run after materialsInside.Add.
            // The guard lets Count equal the rule count, which maps to the last rule.
            SetColor(mterialRules[materialsInside.Count - 1].mixColor);
            bool shouldNotice = mterialRules[materialsInside.Count - 1].shouldNotice;
           
        }
        public void ColorFill(Color c)
        {
            SetColor(c);
        }
        public bool CheckAccesMaterial(MaterialType material)
        {
            // The number of materials already added is the index of the next expected rule. With
            // two inside, the material must match mterialRules[2].materialsPipe.
            if (materialsInside.Count >= mterialRules.Count) return false;
            if (material == mterialRules[materialsInside.Count].materialsPipe)
            {
                return true;
            }
            return false;
        }
        public bool IsInTruePlace(MaterialType material)
        {
            if (materialsInside.Count > mterialRules.Count) return false;

            // Unlike CheckAccesMaterial, this checks the most recently added material against its
            // rule.
            if (material == mterialRules[materialsInside.Count-1].materialsPipe)
            {
                return true;
            }
            return false;
        }
        public bool IsTrueStep()
        {
            // True only when the upcoming rule's indexStep equals the instruction currently shown.
            if (mterialRules[currentRuleIndex].indexStep == ListInstructionsManager.instance.currentIndex)
            {
                return true;
            }
            else return false;
        }
        void SetColor(Color c)
        {
            // The slider tweens over 5 seconds, while the liquid colour and mesh material change
            // at once (duration 0).
            fillSlider.DOColor(c, 5f);
            liquidContainer.LiquidColor = c;
            toColor = c;
            solotion.material.DOColor(c,0);
        }
    }
}
