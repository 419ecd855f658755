/*
 * Drives a container whose liquid level is the weight of one blend shape on a skinned mesh.
 * CheckAccesMaterial decides whether a named material may be poured in. IncreaseFill raises the
 * target weight and applies either the current ElementRulesData step or a default color tween.
 * Update then moves the weight toward that target each frame while the game is not paused. With
 * useRules on, currrentIndex walks through rules in order, one step per fill, and each step only
 * opens during its matching instruction step.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using System;
namespace Pippet
{
    [Serializable]
    public class ElementRulesData
    {
        public string materialName;

        /// <summary>
        /// Instruction step during which this rule may be applied; CheckAccesMaterial compares it
        /// with ListInstructionsManager's currentIndex.
        /// </summary>
        public int stepsIndex = 0;

        public Color changeColor;

        public float durationChangeColor;

        public string message;

        public GameObject[] activeObjects;
        public GameObject[] inActiveObjects;


        /// <summary>
        /// Set to true by IncreaseFill when this rule is applied.
        /// </summary>
        [Header("{Play Mode Variable")] public bool completed = false;

        public bool coloringObject = false;

        public UnityEngine.Events.UnityEvent onFill;
    }
    public class EmptyPippetObject : MonoBehaviour
    {
        public float fillingSpeed = 5;

        /// <summary>
        /// Blend shape whose weight stands for the fill level.
        /// </summary>
        public int indexBlendShape = 9;

        public string emptyMaterial;

        public bool interActable = true;

        public Color changeColor;

        public float durationChange;

        public int countDrops = 1;

        public bool useRules = false;

        public ElementRulesData[] rules;

        public List<string> materialsInside;

        public SkinnedMeshRenderer fillSolotion;

        public UnityEngine.Events.UnityEvent fill;

        public float ammountFill;

        public float fullAmmountFill;
        public float FullAmmountFill { get => fullAmmountFill; set => fullAmmountFill = value; }

        public int currrentIndex = 0;
        public int CurrrentIndex { get => currrentIndex; set => currrentIndex = value; }
        float currentFill;
        public float CurrentFill { get => currentFill; set => currentFill = value; }

        bool shouldIncrease = false;
        bool shouldShowPlus = false;

        Color currentColor;


        private void Awake()
        {
            // Both the target and the animated value start at the mesh's authored weight, so
            // filling continues from that level.
            fullAmmountFill = fillSolotion.GetBlendShapeWeight(indexBlendShape);
            currentFill = fillSolotion.GetBlendShapeWeight(indexBlendShape);
        }
        private void Update()
        {
            if (Template.PauseManager.instance.isPaused)
                return;

            if (shouldIncrease)
            {
                currentFill += fillingSpeed * Time.deltaTime;
                // The upper clamp is ammountFill, which IncreaseFill raises by the same amounts as
                // fullAmmountFill. Example: fillingSpeed 5 at 60 fps adds about 0.083 per frame.
                currentFill = Mathf.Clamp(currentFill, 0, ammountFill);
                fillSolotion.SetBlendShapeWeight(indexBlendShape, currentFill);
                if (currentFill >= fullAmmountFill)
                {
                    shouldIncrease = false;
                }
            }
        }

        public void IncreaseFill(float fillAmountPipe)
        {
            shouldIncrease = true;
            fullAmmountFill += fillAmountPipe;
            ammountFill += fillAmountPipe;

            // Uses rules[currrentIndex] without a bounds check, so currrentIndex must be below
            // rules.Length. CheckAccesMaterial only returns true with rules when that holds.
            if (useRules)
            {
                if (Template.InteractionTools.instance)
                    Template.InteractionTools.instance.ActiveAll();

                if (rules[currrentIndex].coloringObject)
                    SetColor(rules[currrentIndex].changeColor, rules[currrentIndex].durationChangeColor);

                rules[currrentIndex].completed = true;

                if (rules[currrentIndex].message != string.Empty)
                {
                    Template.MessageRobot.instance.ShowTextMessageWith(rules[currrentIndex].message);
                }
                rules[currrentIndex].onFill.Invoke();
            }
            else
                SetColor(changeColor, durationChange);

            fill.Invoke();
            // Advances after every fill, also when useRules is off, so the next call reads the
            // next rule.
            currrentIndex++;
        }

        public bool CheckAccesMaterial(string materialName)
        {
            // Once every rule has been used, no material is accepted.
            if (useRules && currrentIndex >= rules.Length)
            {               
                return false;
            }

            if (useRules && rules[currrentIndex].stepsIndex != Template.ListInstructionsManager.instance.currentIndex)
            {
                return false;
            }

            if (useRules && currrentIndex < rules.Length)
            {

                // Example: with currrentIndex 1, the material must equal rules[1].materialName,
                // and rules[1].stepsIndex must match the current instruction step.
                if (rules[currrentIndex].materialName == materialName)
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
            else
            {
                if (emptyMaterial == materialName)
                {
                    return true;
                }
            }

            return false;
        }

        public void ColorFill()
        {
            SetColor();
        }

        public void ColorFill(Color color)
        {
            currentColor = color;
            SetColor();
        }
        void SetColor()
        {
        }

        void SetColor(Color c, float durationChange)
        {
            // Tweens the material color to c over durationChange seconds with DOTween.
            fillSolotion.material.DOColor(c, durationChange);
        }
    }

}
