/*
 * Models a pipe that takes materials in the order given by mterialRules. IncreaseFill consumes the
 * rule at currentRuleIndex: it raises the slider and liquid targets, adds the rule's drops and
 * fires its event. Update then animates the liquid's blend shape, and SetColor tweens the slider
 * and liquid colors. The check methods use the count of materialsInside as the position in the
 * rule list.
 */
using DG.Tweening;
using System.Collections.Generic;
using Template;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using static Template.MaterialsSolution;

namespace VitaminCTesting
{
    /// <summary>
    /// One expected material in sequence: its type, the mix color and its tween time, an optional
    /// message key, a step index, an event and the drop count it adds.
    /// </summary>
    [System.Serializable]
    public class MaterialRules
    {
        public Template.MaterialsSolution.MaterialType materialsPipe;
        public Color mixColor;
        public bool shouldNotice;
        public string keyMessage;
        public bool completed;
        public int indexStep;
        public UnityEvent ruleEvent;
        public float durationChangeColor = 10;
        public int countDrop = 1;
    }

    public class Pipe : MonoBehaviour
    {
        [Header("Inspector Values")]
        public Image fillSlider;
        public SkinnedMeshRenderer fillSolotion;
        public Text countText;
        public float fillingSpeed = 5f;
        public int index;
        public List<MaterialRules> mterialRules;

        public string keyMessage;
        public bool showPlus;
        public bool interActable = true;
        public int countDrops = 1;

        [Header("on Play Values")]
        public int currentRuleIndex;
        /// <summary>
        /// This class only reads this list. Its Count is the position used for rule lookups.
        /// </summary>
        public List<MaterialsSolution.MaterialType> materialsInside ;

        public float ammountFill;
        public float fullAmmountFill;
        public Transform pointEmpty;

        private float currentFill;
        private bool shouldIncrease;
        private bool shouldShowPlus;
        private void Start()
        {
            ammountFill = fillSlider.fillAmount;
            fullAmmountFill = fillSolotion.GetBlendShapeWeight(0);
            currentFill = fillSolotion.GetBlendShapeWeight(0);
            countText.text = countDrops.ToString();

        }

        /// <summary>
        /// Grows blend shape 0 by fillingSpeed per second toward fullAmmountFill. At speed 5 and
        /// 0.02 s per frame it adds 0.1 per frame and can pass the target by one step before it
        /// stops.
        /// </summary>
        private void Update()
        {
            if (shouldIncrease)
            {
                currentFill += fillingSpeed * Time.deltaTime;
                fillSolotion.SetBlendShapeWeight(0, currentFill);
                if (currentFill >= fullAmmountFill)
                {
                    shouldIncrease = false;
                }
            }
        }



        public void ShowMessage()
        {
            if (currentRuleIndex >= mterialRules.Count)
            {
                MessageRobot.instance.ShowTextMessageWith(keyMessage, false, 4f);
            }
        }


        /// <summary>
        /// The count stays plain while rules remain. The call made when currentRuleIndex equals the
        /// rule count writes it once more and arms shouldShowPlus. After that, a call with showPlus
        /// set shows the count followed by "+" once.
        /// </summary>
        public void SetPlusText()
        {

            if (currentRuleIndex <= mterialRules.Count && !shouldShowPlus)
            {
                countText.text = countDrops.ToString();
            }

            if (currentRuleIndex == mterialRules.Count && !shouldShowPlus)
            {
                shouldShowPlus = true;
                return;
            }

            if (showPlus && shouldShowPlus)
            {
                countText.text = countDrops.ToString() + "+";
                showPlus = false;
            }

        }


        public void SetCounterText()
        {
            countText.text = countDrops.ToString();
        }

        /// <summary>
        /// currentRuleIndex must be below mterialRules.Count, since the rule is read with it
        /// throughout. ammountFill and fullAmmountFill both grow by ammount: the slider is tweened
        /// at once and the liquid follows in Update.
        /// </summary>
        public void IncreaseFill(float ammount, GameObject pippet)
        {
            if (mterialRules[currentRuleIndex].keyMessage != string.Empty)
            {

                Template.MessageRobot.instance.ShowTextMessageWith(mterialRules[currentRuleIndex].keyMessage, false, 4f);
            }
            shouldIncrease = true;
            fullAmmountFill += ammount;
            ammountFill += ammount;

            fillSlider.DOFillAmount(ammountFill, 0.05f);
            mterialRules[currentRuleIndex].completed = true;
            countDrops += mterialRules[currentRuleIndex].countDrop;
            mterialRules[currentRuleIndex].ruleEvent.Invoke();
            currentRuleIndex++;

            pippet.transform.DOLocalMove(pointEmpty.position, 0.01f);

        }
        /// <summary>
        /// Takes the color from the rule for the newest material, at materialsInside.Count - 1,
        /// which needs at least one material inside.
        /// </summary>
        public void ColorFill()
        {
            if (materialsInside.Count > mterialRules.Count)
            {
                return;
            }
            SetColor(mterialRules[materialsInside.Count - 1].mixColor);

        }

        public void ColorFill(Color c)
        {
           SetColor(c);
        }

        /// <summary>
        /// Returns true only for the next expected material. With rules A, B and C and one material
        /// inside, only B passes, and everything fails once three are inside.
        /// </summary>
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
            return false;
        }

        /// <summary>
        /// Checks the newest position rather than the next one: with one material inside the
        /// material is compared against rule A.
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
            return false;
        }

        /// <summary>
        /// True when the pending rule's step matches the current instruction index.
        /// </summary>
        public bool IsTrueStep()
        {
            if (mterialRules[currentRuleIndex].indexStep == ListInstructionsManager.instance.currentIndex)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The slider color always tweens over 5 s. The liquid uses the duration of the rule
        /// consumed last, so IncreaseFill must have run first.
        /// </summary>
        private void SetColor(Color c)
        {
            fillSlider.DOColor(c, 5);
            fillSolotion.material.DOColor(c, mterialRules[currentRuleIndex - 1].durationChangeColor);
        }
    }
}
