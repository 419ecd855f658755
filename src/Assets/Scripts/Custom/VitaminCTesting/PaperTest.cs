/*
 * Test paper driven by an ordered rule list. Each IncreaseFill applies the current rule: it marks
 * the rule complete, fires its event, activates its objects, and tweens the colours of its listed
 * renderers, then advances. Two counters track progress. CheckAccesMaterial uses the count of
 * materialsInside as the position in the sequence, while IsTrueStep uses currentRuleIndex.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

using TMPro;

namespace Template
{
    /// <summary>
    /// One colour change: the renderer on colorObject tweens to color over timechange seconds.
    /// </summary>
    [System.Serializable] 
    public class PaperChange
    {
        public GameObject colorObject;
        public Color color;
        public float timechange;
    }


    [System.Serializable]
    public class PaperMaterialRules
    {

        public MaterialsSolution.MaterialType materialsPipe;
        public Color mixColor;
        public bool shouldNotice;
        public bool completed;

        public float durationChangeColor = 10f;
        public int indexStep;
        public GameObject[] activeObjects;
        public PaperChange[] paperChanges;
        public UnityEvent eventRule;
    }

    public class PaperTest : MonoBehaviour
    {
        public int index;
        public List<PaperMaterialRules> mterialRules;

        [Header("on Play Values")]
        public int currentRuleIndex;
        public List<MaterialsSolution.MaterialType> materialsInside;

        /// <summary>
        /// Expects currentRuleIndex below mterialRules.Count; each call consumes one rule.
        /// </summary>
        public void IncreaseFill()
        {
            mterialRules[currentRuleIndex].completed = true;
            mterialRules[currentRuleIndex].eventRule.Invoke();
            foreach(GameObject g in mterialRules[currentRuleIndex].activeObjects)
            { g.SetActive(true);
            }

            for (int i = 0; i < mterialRules[currentRuleIndex].paperChanges.Length; i++)
            { 
                mterialRules[currentRuleIndex].paperChanges[i].colorObject.GetComponent<Renderer>().material.DOColor(mterialRules[currentRuleIndex].paperChanges[i].color, mterialRules[currentRuleIndex].paperChanges[i].timechange);
            }

            currentRuleIndex += 1;
        }


        #region property methods
        /// <summary>
        /// Example: with rules [A, B] and materialsInside [A], only B is accepted; once both are
        /// inside, every material is refused.
        /// </summary>
        public bool CheckAccesMaterial(MaterialsSolution.MaterialType material)
        {
            if(materialsInside.Count >= mterialRules.Count)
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


        /// <summary>
        /// Reads the rule at Count - 1, the slot of the most recently added material.
        /// </summary>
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

        /// <summary>
        /// True when the current rule's indexStep equals the instruction manager's current index.
        /// </summary>
        public bool IsTrueStep()
        {
            if(mterialRules[currentRuleIndex].indexStep == ListInstructionsManager.instance.currentIndex)
            {
                return true;
            }

            return false;

        }
        #endregion

    }
}
