/*
 * Each time the SimplePippet on this object raises fill, lowers one container by a set amount,
 * chosen by the current instruction index. Rules for other steps are ignored, and when no rule
 * matches nothing happens.
 */
using Pippet;
using System;
using Template;
using UnityEngine;

namespace ConditionsForLivingFungi309
{
    /// <summary>
    /// Pairs a container with an amount to remove and the instruction index at which that removal
    /// applies.
    /// </summary>
    [Serializable]
    public class Rule
    {
        public FillingSolotion fillingSolotion;
        public float lowAmmount;
        public int stepIndex;
    }
    public class EmptyBeakerEvent : MonoBehaviour
    {
        #region Fields 

        public Rule[] rules;

        #endregion

        #region Private Fields 

        SimplePippet simplePippet;

        #endregion

        #region UnityCallback 

        void Awake()
        {
            // The pipette is cached in Awake so Start can subscribe to it regardless of the order
            // of other components' Start calls.
            simplePippet = GetComponent<SimplePippet>();
        }


        void Start()
        {
            simplePippet.fill.AddListener(CheckDecrease);
        }

        #endregion

        #region Callback 

        void CheckDecrease()
        {
            foreach (Rule r in rules)
            {
                if (r.stepIndex == ListInstructionsManager.instance.currentIndex)
                {
                    r.fillingSolotion.Decrease(r.lowAmmount);
                    // Only the first rule whose stepIndex matches is applied, even if later rules
                    // share the same index.
                    break;
                }
            }
        }
        #endregion
    }

}
