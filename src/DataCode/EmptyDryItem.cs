/*
 * Holds the per-step Rules of a container that receives dry material, and applies the current rule
 * each time Empty is called. Empty marks the rule completed, may advance the experiment through
 * EventsManager, raises and recolors the fill, swaps the fill objects and moves to the next rule.
 * Each call consumes one rule, so Empty may be called at most rules.Length times; with two rules,
 * a third call would index rules[2].
 */
using System.Collections.Generic;
using DG.Tweening;
using Liquid;
using UnityEngine;


namespace Template
{
    [System.Serializable]
    public class Rules
    {
        public float durationChangeColor = 10f;
        public MaterialsSolution.MaterilasDry materialsPipe;
        public Color mixColor;
        public bool shouldNotice;
        public bool completed;
        public int indexStep;
        /// <summary>
        /// When set, Empty calls EventNextStepOrder if an EventsManager instance exists.
        /// </summary>
        public bool shouldGoNext;
    }
    public class EmptyDryItem : MonoBehaviour
    {
        public GameObject[] activeFillObject;
        public GameObject[] inActiveFillObject;
        
        public Rules[] rules;
        public List<MaterialsSolution.MaterialType> materialsInside;
       

        public SkinnedMeshRenderer fillSolotion;
        public float fillammount = 0.001f;
        public bool useLiquid;
        public LiquidManager liquidManager;
       public int currentRuleIndex;
        public void Empty()
        {
            
            rules[currentRuleIndex].completed = true;
            if (rules[currentRuleIndex].shouldGoNext && EventsManager.instance)
            {
                EventsManager.instance.EventNextStepOrder();
            }
            if (useLiquid)
            {
                liquidManager.Increase(fillammount);
            }
            ColorFill();            
            for (int i = 0; i < activeFillObject.Length; i++)
            {
                activeFillObject[i].SetActive(true);
            }
            for (int i = 0; i < inActiveFillObject.Length; i++)
            {
                inActiveFillObject[i].SetActive(false);
            }
            currentRuleIndex++;
        }
        public void ColorFill()
        {
            // Recoloring is skipped once more materials are recorded than there are rules.
            if (materialsInside.Count > rules.Length)
            {
                return;
            }

            SetColor(rules[currentRuleIndex].mixColor, rules[currentRuleIndex].durationChangeColor);
        }

        void SetColor(Color c, float time)
        {
            fillSolotion.material.DOColor(c, time);
            // The liquid is tinted with the same color and duration.
            if (useLiquid)
            {
                liquidManager.Coloring(c, time);
            }
        }       

        
    }
}
