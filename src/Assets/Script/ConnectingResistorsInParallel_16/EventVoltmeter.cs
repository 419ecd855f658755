/*
 * Drives the voltmeter part of the parallel-resistors scenario. Each time one of the fixObjects is
 * dropped into place, CheckAllPin reacts according to the current instruction step. At step 5 the
 * second fix shows the reading. At step 10 fixes come in pairs: the first picks a pin pair and
 * locks out the others, and the second shows the reading and that pair's input fields. RuleInput
 * entries are checked after every completed step, so fields flagged by ReadyEnable appear once
 * their step arrives.
 */
using Template;
using UnityEngine;
using TMPro;
namespace ConnectingResistorsParallel16
{
    /// <summary>
    /// Holds input fields that CheckEnable reveals once the instruction step equals stepIndex and
    /// readyToEnable has been set.
    /// </summary>
    [System.Serializable]
    public class RuleInput
    {
        public int stepIndex;
        public GameObject[] inputFields;
        public bool readyToEnable;
    }
    /// <summary>
    /// Holds two pin colliders that are measured together; isDone marks a pair already chosen at
    /// step 10.
    /// </summary>
    [System.Serializable]
    public class RuleVoltmeter
    {
        public BoxCollider firstCollider;
        public BoxCollider secoundCollider;
        public bool isDone;
    }
    public class EventVoltmeter : MonoBehaviour
    {
        public FixObject[] fixObjects;
        public RuleVoltmeter[] pinsCollider;
        public TMP_InputField inputField1;
        public TMP_InputField inputField2;
        public TMP_InputField inputFieldOnly;
        public TMP_InputField inputField1EN;
        public TMP_InputField inputField2EN;
        public TMP_InputField inputFieldOnlyEN;
        private string voltmeterValue = "6.00";
        public TextMeshProUGUI voltmeterText;
        public float waitTime;
        public RuleInput[] ruleInputs;
        /// <summary>
        /// Counts fixes made at step 10; odd values mean the first pin of a pair and even values
        /// the second.
        /// </summary>
        int countPinDone;
        bool firstDone;
        /// <summary>
        /// Index into pinsCollider of the pair chosen by the last odd fix, read by the following
        /// even fix.
        /// </summary>
        int currentIndex;
        private void Start()
        {
            StepsOrderTemplate.instance.OnStepCompleted.AddListener(CheckEnable);
            foreach (var item in fixObjects)
            {
                // Each listener captures its own item, so the collider passed in belongs to the
                // object that was just fixed.
                item.objectFixedEvent.AddListener(() =>
                    {
                        CheckAllPin(item.fixPostion.GetComponent<BoxCollider>());
                    });
            }
        }
        void CheckAllPin(BoxCollider boxCollider)
        {
            switch (ListInstructionsManager.instance.currentIndex)
            {
                // At step 5 the first fix only sets firstDone, and every later fix at this step
                // shows the reading and the single input fields.
                case 5:
                    if (!firstDone)
                    {
                        firstDone = true;
                    }
                    else
                    {
                        voltmeterText.text = voltmeterValue;
                        inputFieldOnly.gameObject.SetActive(true);
                        inputFieldOnlyEN.gameObject.SetActive(true);
                    }
                    break;
                case 10:
                    {
                        countPinDone++;

                        // The first fix makes countPinDone 1 (odd) and selects the pair containing
                        // that collider; the second makes it 2 (even) and shows the reading.
                        if (countPinDone % 2 != 0)
                        {
                            for (int i = 0; i < pinsCollider.Length; i++)
                            {
                                if (pinsCollider[i].firstCollider == boxCollider
                                    || pinsCollider[i].secoundCollider == boxCollider)
                                {
                                    // The chosen pair keeps both colliders enabled while every
                                    // pair not yet done is disabled, so the next pin can only go
                                    // to that pair.
                                    pinsCollider[i].firstCollider.enabled = true;
                                    pinsCollider[i].secoundCollider.enabled = true;
                                    pinsCollider[i].isDone = true;
                                    currentIndex = i;
                                    foreach (var item in pinsCollider)
                                    {
                                        if (!item.isDone)
                                        {
                                            item.firstCollider.enabled = false;
                                            item.secoundCollider.enabled = false;

                                        }

                                    }
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // Pair 0 also flags ruleInputs[1] as ready, so those fields appear on
                            // a later step change through CheckEnable; any other pair shows the
                            // second fields.
                            if (currentIndex == 0)
                            {
                                inputField1.gameObject.SetActive(true);
                                inputField1EN.gameObject.SetActive(true);
                                ReadyEnable(1);
                            }
                            else
                            {
                                inputField2.gameObject.SetActive(true);
                                inputField2EN.gameObject.SetActive(true);

                            }
                            voltmeterText.text = voltmeterValue;
                        }
                    }
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Frees every fixed object for dragging and repositioning and clears the display. With
        /// resetAll, pairs still to measure get their colliders back while finished pairs stay
        /// disabled.
        /// </summary>
        public void ResetFixObject(bool resetAll)
        {
            foreach (var item in fixObjects)
            {
                item.GetComponent<RepostionObject>().enabled = true;
                item.GetComponent<DragGameObject>().blockDrag = false;
            }
            voltmeterText.text = "0.00";
            if (resetAll)
            {
                foreach (var item in pinsCollider)
                {
                    if (!item.isDone)
                    {
                        item.firstCollider.enabled = true;
                        item.secoundCollider.enabled = true;
                    }
                    else
                    {
                        item.firstCollider.enabled = false;
                        item.secoundCollider.enabled = false;
                    }
                }
            }
        }
        void CheckEnable()
        {
            foreach (var item in ruleInputs)
            {
                // At most one rule is shown per step change, because of the break below.
                if (ListInstructionsManager.instance.currentIndex == item.stepIndex &&
                    item.readyToEnable)
                {
                    foreach (var input in item.inputFields)
                    {
                        input.SetActive(true);
                    }
                    break;
                }
            }
        }
        /// <summary>
        /// An index outside ruleInputs throws IndexOutOfRangeException; CheckAllPin passes 1, so at
        /// least two rules are needed.
        /// </summary>
        public void ReadyEnable(int index)
        {
            ruleInputs[index].readyToEnable = true;
        }
    }
}
